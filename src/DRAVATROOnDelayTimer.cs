/// <summary>
/// Delays a rising input by the initial time. An input already true on the first call passes
/// straight through. After a false-to-true change, Run returns false until repeated aDT steps push
/// the remaining time below zero, then it returns true. A false input always returns false.
/// </summary>
public class DRAVATROOnDelayTimer
{
	private float mCurrentValue;
	private float mInitialValue;
	private bool mOldState;
	public DRAVATROOnDelayTimer(float aValue)
	{
		this.mInitialValue = aValue;
		this.mCurrentValue = aValue;
		this.mOldState = true;
	}
	public bool Run(bool aInput, float aDT)
	{
		if ((aInput && !this.mOldState) || this.mCurrentValue < this.mInitialValue)
		{
			this.mCurrentValue -= aDT;
		}
		this.mOldState = aInput;
		if (aInput)
		{
			if (this.mCurrentValue == this.mInitialValue)
			{
				return true;
			}
			if (this.mCurrentValue < 0f)
			{
				this.mCurrentValue = this.mInitialValue;
				return true;
			}
			return false;
		}
		return false;
	}
}
