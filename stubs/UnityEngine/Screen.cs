// Part of the stand-in for the Unity engine: the screen, a fixed landscape phone screen.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width
		{
			get { return 1920; }
		}

		public static int height
		{
			get { return 1080; }
		}

		public static float dpi
		{
			get { return 400f; }
		}
	}
}
