// Part of the stand-in for the Unity engine: a coroutine waits this long in unscaled time.
namespace UnityEngine
{
	public class WaitForSecondsRealtime : YieldInstruction
	{
		internal float mSeconds;

		public WaitForSecondsRealtime(float aSeconds)
		{
			mSeconds = aSeconds;
		}
	}
}
