// Part of the stand-in for the Unity engine: a 2D image (blank).
namespace UnityEngine
{
	public class Texture2D : Texture
	{
	}
}
