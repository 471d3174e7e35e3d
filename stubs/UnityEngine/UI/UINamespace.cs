// Part of the stand-in for the Unity engine: UnityEngine.UI is only named by using lines, so it holds no public type.
namespace UnityEngine.UI
{
	internal static class UINamespace
	{
	}
}
