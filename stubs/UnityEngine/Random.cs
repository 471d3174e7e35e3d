// Part of the stand-in for the Unity engine: the shared random number source.
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random mRandom = new System.Random();

		// In [min, max], both ends included.
		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)(mRandom.Next(0, 16777217) / 16777216.0);
		}

		// In [min, max), max excluded (min where max <= min).
		public static int Range(int min, int max)
		{
			return max <= min ? min : mRandom.Next(min, max);
		}
	}
}
