// Part of the stand-in for the NGUI widget library: holds the clipping modes of a panel.
public class UIDrawCall
{
	public enum Clipping
	{
		None,
		SoftClip,
	}
}
