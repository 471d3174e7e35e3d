// Part of the stand-in for the Unity engine: a ray from an origin along a direction.
namespace UnityEngine
{
	public struct Ray
	{
		private Vector3 mOrigin;
		private Vector3 mDirection;

		public Ray(Vector3 aOrigin, Vector3 aDirection)
		{
			mOrigin = aOrigin;
			mDirection = aDirection.normalized;
		}

		public Vector3 origin
		{
			get { return mOrigin; }
		}

		public Vector3 direction
		{
			get { return mDirection; }
		}
	}
}
