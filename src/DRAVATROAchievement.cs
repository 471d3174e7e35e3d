using UnityEngine;

/// <summary>
/// One achievement of a race: what kind of feat it counts and the threshold that unlocks it.
/// </summary>
public class DRAVATROAchievement
{
	/// <summary>
	/// The game services' ids, in the order of EACHIEVEMENTINDEX, matched by name.
	/// </summary>
	private static readonly string[] mServiceIds = new string[]
	{
		GPGSIds.achievement_piece_of_cake,
		GPGSIds.achievement_fast_enough,
		GPGSIds.achievement_speedy,
		GPGSIds.achievement_professor_of_speed,
		GPGSIds.achievement_benchmarker,
		GPGSIds.achievement_traffic_monster,
		GPGSIds.achievement_what_are_you_trying_to_prove,
		GPGSIds.achievement_well_that_was_easy,
		GPGSIds.achievement_fast_learner,
		GPGSIds.achievement_qualifier,
		GPGSIds.achievement_elite_milage,
		GPGSIds.achievement_impossible_vateran,
		GPGSIds.achievement_red_of_extravaganza,
		GPGSIds.achievement_warm_chocolate,
		GPGSIds.achievement_need_some_lubrication,
		GPGSIds.achievement_cannot_drive_without_licking,
		GPGSIds.achievement_ecstasy_of_adrenaline,
	};

	private EACHIEVEMENTINDEX mIndex;
	private EACHIEVEMENTTYPE mAchievementType;
	private float mThreshold;
	private bool mUnlocked;

	/// <summary>
	/// aId is the achievement's name in the game's own table; the game services know it by the
	/// GPGSIds id of aIndex.
	/// </summary>
	public DRAVATROAchievement(string aId, EACHIEVEMENTINDEX aIndex, EACHIEVEMENTTYPE aType, float aThreshold)
	{
		mIndex = aIndex;
		mAchievementType = aType;
		mThreshold = aThreshold;
	}

	public EACHIEVEMENTTYPE AchievementType
	{
		get
		{
			return mAchievementType;
		}
	}

	/// <summary>
	/// Each race starts with the achievement locked; reporting one the services already hold
	/// changes nothing there.
	/// </summary>
	public void Init()
	{
		mUnlocked = false;
	}

	public bool CheckForUnlock()
	{
		return !mUnlocked;
	}

	/// <summary>
	/// True when the figure of this achievement's type reaches the threshold: the overtake combo,
	/// the speed in km/h, the meters driven, or for a special one the checkpoints passed without
	/// a collision.
	/// </summary>
	public bool CheckAchievement(int aOvertakeCombo, float aSpeed, float aMeters, int aCheckPointsWithoutCollision)
	{
		switch (mAchievementType)
		{
			case EACHIEVEMENTTYPE.eSPEED:
				return aSpeed >= mThreshold;
			case EACHIEVEMENTTYPE.eMETERS:
				return aMeters >= mThreshold;
			case EACHIEVEMENTTYPE.eOVERTAKE:
				return aOvertakeCombo >= mThreshold;
			default:
				return aCheckPointsWithoutCollision >= mThreshold;
		}
	}

	/// <summary>
	/// Reports the progress (100 = done) to the game services and plays the achievement sound of
	/// the scene's SoundController, where there is one.
	/// </summary>
	public void Unlock(float aProgress)
	{
		mUnlocked = true;

		if (NetworkUtils.Rtm != null)
		{
			NetworkUtils.Rtm.ReportAchievement(mServiceIds[(int)mIndex], aProgress);
		}

		SoundController lSound = Object.FindObjectOfType<SoundController>();
		if (lSound != null)
		{
			lSound.PlayAchievementSound();
		}
	}
}
