// Part of the stand-in for the Unity engine: position, rotation and scale of a GameObject, local to its parent.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform mParent;
		internal readonly List<Transform> mChildren = new List<Transform>();
		private Vector3 mLocalPosition = Vector3.zero;
		private Quaternion mLocalRotation = Quaternion.identity;
		private Vector3 mLocalScale = Vector3.one;

		internal Transform()
		{
		}

		public Vector3 localPosition
		{
			get { return mLocalPosition; }
			set { mLocalPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return mLocalRotation; }
			set { mLocalRotation = value; }
		}

		public Vector3 localScale
		{
			get { return mLocalScale; }
			set { mLocalScale = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return mLocalRotation.eulerAngles; }
			set { mLocalRotation = Quaternion.Euler(value); }
		}

		public Vector3 position
		{
			get { return mParent == null ? mLocalPosition : mParent.TransformPoint(mLocalPosition); }
			set { mLocalPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
			set { mLocalRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			// Multiplies the local scales axis by axis and leaves rotations out, so under a turned
			// parent with uneven scale it can differ from Unity, whose lossyScale takes the
			// rotations into account.
			get { return mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(mLocalPosition, mLocalRotation, mLocalScale);
				return mParent == null ? local : mParent.localToWorldMatrix * local;
			}
		}

		public Matrix4x4 worldToLocalMatrix
		{
			get { return localToWorldMatrix.inverse; }
		}

		public Transform parent
		{
			get { return mParent; }
			set { SetParent(value, true); }
		}

		public Transform root
		{
			get { return mParent == null ? this : mParent.root; }
		}

		public void SetParent(Transform aParent, bool aWorldPositionStays)
		{
			if (aParent == mParent)
			{
				return;
			}
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			if (mParent != null)
			{
				mParent.mChildren.Remove(this);
			}
			mParent = aParent;
			if (aParent != null)
			{
				aParent.mChildren.Add(this);
			}
			if (aWorldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
				mLocalScale = aParent == null ? worldScale : Divide(worldScale, aParent.lossyScale);
			}
			Engine.ParentChanged(gameObject);
		}

		public Vector3 TransformPoint(Vector3 aPoint)
		{
			Vector3 point = mLocalPosition + mLocalRotation * Vector3.Scale(mLocalScale, aPoint);
			return mParent == null ? point : mParent.TransformPoint(point);
		}

		public Vector3 InverseTransformPoint(Vector3 aPoint)
		{
			Vector3 point = mParent == null ? aPoint : mParent.InverseTransformPoint(aPoint);
			return Divide(Quaternion.Inverse(mLocalRotation) * (point - mLocalPosition), mLocalScale);
		}

		// Like InverseTransformPoint for a vector: rotation and scale, no position.
		internal Vector3 InverseTransformVector(Vector3 aVector)
		{
			// Internal here, while Unity's InverseTransformVector is public.
			Vector3 vector = mParent == null ? aVector : mParent.InverseTransformVector(aVector);
			return Divide(Quaternion.Inverse(mLocalRotation) * vector, mLocalScale);
		}

		// Turns about the object's own axes.
		public void Rotate(float aX, float aY, float aZ)
		{
			mLocalRotation = mLocalRotation * Quaternion.Euler(aX, aY, aZ);
		}

		public void Translate(Vector3 aTranslation, Space aRelativeTo = Space.Self)
		{
			position += aRelativeTo == Space.Self ? rotation * aTranslation : aTranslation;
		}

		// Turns the object's forward toward the target, its up toward the world's.
		public void LookAt(Transform aTarget)
		{
			Vector3 direction = aTarget.position - position;
			if (direction.sqrMagnitude > 1e-10f)
			{
				rotation = Quaternion.LookRotation(direction, Vector3.up);
			}
		}

		private static Vector3 Divide(Vector3 aValue, Vector3 aScale)
		{
			return new Vector3(aScale.x == 0f ? 0f : aValue.x / aScale.x, aScale.y == 0f ? 0f : aValue.y / aScale.y, aScale.z == 0f ? 0f : aValue.z / aScale.z);
		}
	}
}
