// Part of the stand-in for the Unity engine: what a ray hit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		internal float mDistance;
		internal Collider mCollider;

		public float distance
		{
			get { return mDistance; }
		}

		public Collider collider
		{
			get { return mCollider; }
		}
	}
}
