// Part of the stand-in for the Unity engine: the base of the values a coroutine yields to wait.
namespace UnityEngine
{
	public class YieldInstruction
	{
	}
}
