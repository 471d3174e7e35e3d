// Part of the stand-in for the Unity engine: a lens flare's art (blank).
namespace UnityEngine
{
	public class Flare : Object
	{
	}
}
