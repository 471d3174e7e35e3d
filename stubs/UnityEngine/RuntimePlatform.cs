// Part of the stand-in for the Unity engine: the platform the game runs on.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		LinuxPlayer = 13,
		Android = 11
	}
}
