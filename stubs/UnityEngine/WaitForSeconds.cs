// Part of the stand-in for the Unity engine: a coroutine waits this long in scaled time.
namespace UnityEngine
{
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float mSeconds;

		public WaitForSeconds(float aSeconds)
		{
			mSeconds = aSeconds;
		}
	}
}
