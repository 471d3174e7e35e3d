/*
 * Tracks in-race achievements. It builds a fixed table of speed, distance and overtake
 * achievements with thresholds, then, once Run is called, polls the game manager and vehicle on a
 * coroutine every mTickTime seconds. Each tick reads the overtake combo, speed and distance, then
 * walks the table and unlocks at most one achievement whose check passes. Init must have built the
 * table before a tick can check anything, and everything is gated by
 * Config.Game.AchievementEnabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DRAVATROAchievementManager : DRAVATROSingleManager<DRAVATROAchievementManager> {
	/// <summary>
	/// Keyed by achievement index and filled once in Init; Tick walks its values in the
	/// dictionary's own enumeration order.
	/// </summary>
	Dictionary<EACHIEVEMENTINDEX, DRAVATROAchievement> mAchievementsInRace;
	private bool mInitiated = false;
	public IVehicleControlInterface Vehicle;
	int mOnCheckPointCollisionCount = 0; // on check point count the number of collisions
	int mOnCheckPointDriftCount = 0;
	/// <summary>
	/// Passed unchanged as the fourth argument of every CheckAchievement call and reset to zero in
	/// Init.
	/// </summary>
	int mNumOfCheckPointPassedWithNoCollision = 0;
	float mTickTime = 0.27f;

	float mOldInstantDrift = 0.0f;
	float mDriftStartedAtMeters = 0.0f;
	float mInstantDriftTime = 0.0f;

	float mCurrentTime = 0.0f;


	IGameManagerInterface mGameManager = null;
	IVehicleControlInterface mVehicle = null;

	void Start() {
		Init ();
	}

	/// <summary>
	/// The mInitiated guard matters because calling Add twice with the same key throws, so only the
	/// first enabled call builds the table and later calls do nothing.
	/// </summary>
	public void Init()
	{
		if (Config.Game.AchievementEnabled) {
			if (!mInitiated) {
				mAchievementsInRace = new Dictionary<EACHIEVEMENTINDEX, DRAVATROAchievement>();
				mAchievementsInRace.Add (EACHIEVEMENTINDEX.ePEICE_OF_CAKE, new DRAVATROAchievement( "ACHIEVEMENT_ID_01", EACHIEVEMENTINDEX.ePEICE_OF_CAKE, EACHIEVEMENTTYPE.eSPEED, 200.0f ) );
				mAchievementsInRace.Add (EACHIEVEMENTINDEX.eFAST_ENOUGH, new DRAVATROAchievement( "ACHIEVEMENT_ID_02", EACHIEVEMENTINDEX.eFAST_ENOUGH, EACHIEVEMENTTYPE.eSPEED, 250.0f ) );
				mAchievementsInRace.Add (EACHIEVEMENTINDEX.eSPEEDY, new DRAVATROAchievement( "ACHIEVEMENT_ID_03", EACHIEVEMENTINDEX.eSPEEDY, EACHIEVEMENTTYPE.eSPEED, 275.0f ) );
				mAchievementsInRace.Add (EACHIEVEMENTINDEX.ePROFESSOR_OF_SPEED, new DRAVATROAchievement( "ACHIEVEMENT_ID_04", EACHIEVEMENTINDEX.ePROFESSOR_OF_SPEED, EACHIEVEMENTTYPE.eSPEED, 300.0f ) );
				mAchievementsInRace.Add (EACHIEVEMENTINDEX.eBENCHMARKER, new DRAVATROAchievement( "ACHIEVEMENT_ID_05", EACHIEVEMENTINDEX.eBENCHMARKER, EACHIEVEMENTTYPE.eSPEED, 325.0f ) );
				mAchievementsInRace.Add (EACHIEVEMENTINDEX.eTRAFFIC_MONSTER, new DRAVATROAchievement( "ACHIEVEMENT_ID_06", EACHIEVEMENTINDEX.eTRAFFIC_MONSTER, EACHIEVEMENTTYPE.eSPEED, 350.0f ) );
				mAchievementsInRace.Add (EACHIEVEMENTINDEX.eWHAT_ARE_YOU_TRYING_TO_PROVE, new DRAVATROAchievement( "ACHIEVEMENT_ID_07", EACHIEVEMENTINDEX.eWHAT_ARE_YOU_TRYING_TO_PROVE, EACHIEVEMENTTYPE.eSPEED, 375.0f ) );

				// Distance thresholds are written as a base times four, for example 2500 * 4 =
				// 10000 meters for the first distance achievement.
				mAchievementsInRace.Add (EACHIEVEMENTINDEX.eWELL_THAT_WAS_EASY, new DRAVATROAchievement( "ACHIEVEMENT_ID_08", EACHIEVEMENTINDEX.eWELL_THAT_WAS_EASY, EACHIEVEMENTTYPE.eMETERS, 2500.0f * 4.0f ) );
				mAchievementsInRace.Add (EACHIEVEMENTINDEX.eFAST_LEARNER, new DRAVATROAchievement( "ACHIEVEMENT_ID_09", EACHIEVEMENTINDEX.eFAST_LEARNER, EACHIEVEMENTTYPE.eMETERS, 6250.0f * 4.0f ) );
				mAchievementsInRace.Add (EACHIEVEMENTINDEX.eQUALIFIER, new DRAVATROAchievement( "ACHIEVEMENT_ID_10", EACHIEVEMENTINDEX.eQUALIFIER, EACHIEVEMENTTYPE.eMETERS, 12500.0f * 4.0f ) );
				mAchievementsInRace.Add (EACHIEVEMENTINDEX.eELITE_MILLAGE, new DRAVATROAchievement( "ACHIEVEMENT_ID_11", EACHIEVEMENTINDEX.eELITE_MILLAGE, EACHIEVEMENTTYPE.eMETERS, 25000.0f * 4.0f ) );
				mAchievementsInRace.Add (EACHIEVEMENTINDEX.eIMPOSSIBLE_VETERAN, new DRAVATROAchievement( "ACHIEVEMENT_ID_12", EACHIEVEMENTINDEX.eIMPOSSIBLE_VETERAN, EACHIEVEMENTTYPE.eMETERS, 37500.0f * 4.0f ) );
				mAchievementsInRace.Add (EACHIEVEMENTINDEX.eRED_OF_EXTRAVAGANZA, new DRAVATROAchievement( "ACHIEVEMENT_ID_13", EACHIEVEMENTINDEX.eRED_OF_EXTRAVAGANZA, EACHIEVEMENTTYPE.eMETERS, 50000.0f * 4.0f ) );

				mAchievementsInRace.Add (EACHIEVEMENTINDEX.eWARM_CHOCOLATE, new DRAVATROAchievement( "ACHIEVEMENT_ID_14", EACHIEVEMENTINDEX.eWARM_CHOCOLATE, EACHIEVEMENTTYPE.eOVERTAKE, 25.0f ) );
				mAchievementsInRace.Add (EACHIEVEMENTINDEX.eNEED_SOME_LUBRICATION, new DRAVATROAchievement( "ACHIEVEMENT_ID_15", EACHIEVEMENTINDEX.eNEED_SOME_LUBRICATION, EACHIEVEMENTTYPE.eOVERTAKE, 50.0f ) );
				mAchievementsInRace.Add (EACHIEVEMENTINDEX.eCANNOT_DRIVE_WITHOUT_LICKING, new DRAVATROAchievement( "ACHIEVEMENT_ID_16", EACHIEVEMENTINDEX.eCANNOT_DRIVE_WITHOUT_LICKING, EACHIEVEMENTTYPE.eOVERTAKE, 75.0f ) );
				mAchievementsInRace.Add (EACHIEVEMENTINDEX.eECSTASY_OF_ADRENALINE, new DRAVATROAchievement( "ACHIEVEMENT_ID_17", EACHIEVEMENTINDEX.eECSTASY_OF_ADRENALINE, EACHIEVEMENTTYPE.eOVERTAKE, 100.0f ) );

				// Each achievement's own Init runs only after all seventeen entries have been
				// added.
				foreach (KeyValuePair<EACHIEVEMENTINDEX, DRAVATROAchievement> kvp in mAchievementsInRace) {
					kvp.Value.Init();
				}

				mOnCheckPointCollisionCount = 0;
				mOnCheckPointDriftCount = 0;
				mNumOfCheckPointPassedWithNoCollision = 0;
				mOldInstantDrift = 0.0f;
				mCurrentTime = 0.0f;
			}
			// Only reached when achievements are enabled, so with the config off the table stays
			// null.
			mInitiated = true;
		}
	}

	/// <summary>
	/// Loops until the coroutine is stopped or the object is disabled or destroyed, calling Tick
	/// and then waiting mTickTime seconds.
	/// </summary>
	IEnumerator MyCoroutine() { 
		while (true) {
			Tick();
			yield return new WaitForSeconds(mTickTime);
		}
	}

	/// <summary>
	/// Both arguments are optional; a null game manager or vehicle leaves Tick using its default
	/// values. Each call starts another coroutine loop, so calling Run twice makes Tick run twice
	/// per interval.
	/// </summary>
	public void Run(IGameManagerInterface aGMI = null, IVehicleControlInterface aVCI = null )
	{
		if (Config.Game.AchievementEnabled) {
			mGameManager = aGMI;
			mVehicle = aVCI;
			this.Init ();
			mCurrentTime = Time.time;
			StartCoroutine(MyCoroutine());
		}
	}
	// ticking provides the cleanest and easiest approach
	// all races are less than there minutes hence 100 times a second is not really neccesary so we are looking at ~3.7 times per second - every 0.27 seconds
	void Tick() {
		// If the table is not built yet, this tick only builds it, and checking starts on the next
		// tick.
		if (!mInitiated) {
			this.Init ();
			return;
		}

		// acquire vital stats for checking achievement
		int one_shot_overtake_count = 0;
		// These values are used when no vehicle was passed to Run.
		float speed = 10.0f;
		float distance_meters = 10.0f;

		if (mGameManager != null)
			one_shot_overtake_count = mGameManager.OvertakeCombo;
		if (mVehicle != null) {
			speed = mVehicle.GetSpeed ();
			distance_meters = mVehicle.GetDistanceMeters();
		}

		// when checking achievements we are always looking if achievement already has been unlocked and if not then if achievement is an achievable - then unlock and 
		// when all have been made - cache a relevant achievment
		foreach (DRAVATROAchievement ach in mAchievementsInRace.Values) {
			// Only achievements for which CheckForUnlock returns true go on to the type and
			// threshold checks.
			if (ach.CheckForUnlock ()) {
				if( ach.AchievementType == EACHIEVEMENTTYPE.eSPECIAL )
				{		
					// Reaching an eSPECIAL achievement ends the scan for this tick, so entries
					// after it are not checked until a later tick.
					break;
				}
				bool result = ach.CheckAchievement(one_shot_overtake_count, speed,  distance_meters, mNumOfCheckPointPassedWithNoCollision);

				if (result) {
					// unlock achievement
					ach.Unlock (100.0f);
					// Stopping here means at most one achievement unlocks per tick; a second
					// qualifying one unlocks about 0.27 seconds later.
					break;
				}
				
			}
		}
	}
}
