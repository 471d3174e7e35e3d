// Part of the stand-in for the Unity engine: the frame clock that EngineHost advances.
namespace UnityEngine
{
	public static class Time
	{
		private static float sTimeScale = 1f;

		public static float deltaTime { get; internal set; }

		public static float unscaledDeltaTime { get; internal set; }

		public static float time { get; internal set; }

		public static float unscaledTime { get; internal set; }

		public static int frameCount { get; internal set; }

		public static float timeScale
		{
			get { return sTimeScale; }
			set { sTimeScale = value < 0f ? 0f : value; }
		}

		// Starts frame: aFrameTime seconds of real time pass, scaled by timeScale for the game's clock.
		internal static void Advance(float aFrameTime)
		{
			frameCount++;
			unscaledDeltaTime = aFrameTime;
			unscaledTime += aFrameTime;
			deltaTime = aFrameTime * sTimeScale;
			time += deltaTime;
		}

		internal static void Reset()
		{
			sTimeScale = 1f;
			deltaTime = 0f;
			unscaledDeltaTime = 0f;
			time = 0f;
			unscaledTime = 0f;
			frameCount = 0;
		}
	}
}
