// Part of the stand-in for the Unity engine: a box collider, a box in its object's space.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		private Vector3 mCenter = Vector3.zero;
		private Vector3 mSize = Vector3.one;

		public Vector3 center
		{
			get { return mCenter; }
			set { mCenter = value; }
		}

		public Vector3 size
		{
			get { return mSize; }
			set { mSize = value; }
		}

		// The smallest world-space axis-aligned box around this box.
		internal void GetWorldBox(out Vector3 aMin, out Vector3 aMax)
		{
			aMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			aMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
				Vector3 point = transform.TransformPoint(mCenter + Vector3.Scale(corner, mSize));
				aMin = new Vector3(System.Math.Min(aMin.x, point.x), System.Math.Min(aMin.y, point.y), System.Math.Min(aMin.z, point.z));
				aMax = new Vector3(System.Math.Max(aMax.x, point.x), System.Math.Max(aMax.y, point.y), System.Math.Max(aMax.z, point.z));
			}
		}

		// The distance along the ray to where it enters this box (exactly, in the box's own space), or -1 where it misses.
		internal float Intersect(Ray aRay, float aMaxDistance)
		{
			Vector3 origin = transform.InverseTransformPoint(aRay.origin) - mCenter;
			Vector3 direction = transform.InverseTransformVector(aRay.direction);
			float near = 0f;
			float far = aMaxDistance;
			for (int axis = 0; axis < 3; axis++)
			{
				float half = System.Math.Abs(mSize[axis]) * 0.5f;
				if (System.Math.Abs(direction[axis]) < 1e-9f)
				{
					if (origin[axis] < -half || origin[axis] > half)
					{
						return -1f;
					}
					continue;
				}
				float t1 = (-half - origin[axis]) / direction[axis];
				float t2 = (half - origin[axis]) / direction[axis];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
				if (near > far)
				{
					return -1f;
				}
			}
			return near;
		}
	}
}
