// Part of the stand-in for the Unity engine: the frame a Transform moves or turns in.
namespace UnityEngine
{
	public enum Space
	{
		World = 0,
		Self = 1
	}
}
