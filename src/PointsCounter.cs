/// <summary>
/// Counts the number on a label from one value to another over a duration, then runs onComplete.
/// </summary>
public class PointsCounter
{
	public enum EPointsCounterFormat
	{
		INTEGER,
		ONE_DECIMAL_DIGIT,
		TWO_DECIMAL_DIGIT,
	}

	public PointsCounter(string aName, UILabel aLabel, EPointsCounterFormat aFormat, float aFrom, float aTo, float aDuration, System.Action aOnComplete)
	{
	}

	public PointsCounter(string aName, UILabel aLabel, EPointsCounterFormat aFormat, float aFrom, float aTo, float aDuration, string aPrefix, System.Action aOnComplete)
	{
	}
}
