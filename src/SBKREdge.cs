/// <summary>
/// IsRised is true only when val is true and the previous val, initially false, was false.
/// </summary>
public class SBKREdge
{
	private bool mVal;
	public SBKREdge()
	{
		this.mVal = false;
	}
	public bool IsRised(bool val)
	{
		if (!this.mVal && val)
		{
			this.mVal = val;
			return true;
		}
		this.mVal = val;
		return false;
	}
}
