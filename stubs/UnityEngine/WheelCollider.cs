// Part of the stand-in for the Unity engine: a wheel collider; it holds its values, nothing drives it.
namespace UnityEngine
{
	public class WheelCollider : Collider
	{
	}
}
