// Part of the stand-in for the Unity engine: the running application; never Android here.
namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.LinuxPlayer; }
		}
	}
}
