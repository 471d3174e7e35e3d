public class DRAVATROOffDelayTimer
{
	private float mCurrentValue;
	private float mInitialValue;
	private bool mOldState;
	public DRAVATROOffDelayTimer(float aValue)
	{
		this.mInitialValue = aValue;
		this.mCurrentValue = aValue;
		this.mOldState = false;
	}
	/// <summary>
	/// Output stays true after the input falls until the delay has elapsed, then returns to false;
	/// the input coming back starts the delay afresh.
	/// </summary>
	public bool Run(bool aInput, float aDT)
	{
		if ((!aInput && this.mOldState) || this.mCurrentValue < this.mInitialValue)
		{
			this.mCurrentValue -= aDT;
		}
		this.mOldState = aInput;
		if (!aInput)
		{
			// Untouched full delay means no falling edge was seen, so the output is false.
			if (this.mCurrentValue == this.mInitialValue)
			{
				return false;
			}
			if (this.mCurrentValue < 0f)
			{
				this.mCurrentValue = this.mInitialValue;
				return false;
			}
			return true;
		}
		else
		{
			this.mCurrentValue = this.mInitialValue;
			return true;
		}
	}
}
