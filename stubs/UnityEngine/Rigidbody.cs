// Part of the stand-in for the Unity engine: a rigid body; it holds the values the code sets, nothing moves it.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		private Vector3 mVelocity = Vector3.zero;

		public Vector3 velocity
		{
			get { return mVelocity; }
			set { mVelocity = value; }
		}
	}
}
