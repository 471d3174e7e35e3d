// Part of the stand-in for the Unity engine: what a ray hit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		internal Vector3 mPoint;
		internal float mDistance;
		internal Collider mCollider;

		public Vector3 point
		{
			get { return mPoint; }
		}

		public float distance
		{
			get { return mDistance; }
		}

		public Collider collider
		{
			get { return mCollider; }
		}

		public Transform transform
		{
			get { return mCollider != null ? mCollider.transform : null; }
		}
	}
}
