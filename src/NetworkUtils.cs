/// <summary>
/// Holds the game services in use; GameLoader hands them in at the start.
/// </summary>
public class NetworkUtils
{
	private static RtmInterface mRtm;

	public static RtmInterface Rtm
	{
		get
		{
			return mRtm;
		}
		set
		{
			mRtm = value;
		}
	}
}
