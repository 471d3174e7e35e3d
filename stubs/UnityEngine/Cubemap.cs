// Part of the stand-in for the Unity engine: a six-sided environment image (blank).
namespace UnityEngine
{
	public class Cubemap : Texture
	{
	}
}
