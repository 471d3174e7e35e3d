/// <summary>
/// One achievement of a race: what kind of feat it counts and the threshold that unlocks it.
/// </summary>
public class DRAVATROAchievement
{
	private EACHIEVEMENTTYPE mAchievementType;

	public DRAVATROAchievement(string aId, EACHIEVEMENTINDEX aIndex, EACHIEVEMENTTYPE aType, float aThreshold)
	{
		mAchievementType = aType;
	}

	public EACHIEVEMENTTYPE AchievementType
	{
		get
		{
			return mAchievementType;
		}
	}

	public void Init()
	{
	}

	public bool CheckForUnlock()
	{
		return false;
	}

	public bool CheckAchievement(int aOvertakeCombo, float aSpeed, float aMeters, int aCheckPointsWithoutCollision)
	{
		return false;
	}

	public void Unlock(float aProgress)
	{
	}
}
