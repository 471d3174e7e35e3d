/// <summary>
/// Fades a widget's alpha from one value to another after a delay, then runs onComplete.
/// </summary>
public class TweenedFadeTransition
{
	public TweenedFadeTransition(UIRect aRect, float aFrom, float aTo, float aDuration, float aDelay, System.Action aOnComplete)
	{
	}

	public void Cancel()
	{
	}
}
