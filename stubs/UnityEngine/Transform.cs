// Part of the stand-in for the Unity engine: position, rotation and scale of a GameObject, local to its parent.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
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
			get { return mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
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

		// Finds a child by name, or by a path of names such as "a/b".
		public Transform Find(string aName)
		{
			Transform current = this;
			foreach (string part in aName.Split('/'))
			{
				current = current.mChildren.Find(aChild => aChild.name == part);
				if (current == null)
				{
					return null;
				}
			}
			return current;
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(mChildren).GetEnumerator();
		}

		public void SetParent(Transform aParent)
		{
			SetParent(aParent, true);
		}

		public void SetParent(Transform aParent, bool aWorldPositionStays)
		{
			if (aParent == mParent)
			{
				return;
			}
			Attach(aParent, aWorldPositionStays);
			Engine.ParentChanged(gameObject);
		}

		// Links the parent without running any message.
		internal void Attach(Transform aParent, bool aWorldPositionStays)
		{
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

		public Vector3 TransformDirection(Vector3 aDirection)
		{
			return rotation * aDirection;
		}

		// Like InverseTransformPoint for a vector: rotation and scale, no position.
		internal Vector3 InverseTransformVector(Vector3 aVector)
		{
			Vector3 vector = mParent == null ? aVector : mParent.InverseTransformVector(aVector);
			return Divide(Quaternion.Inverse(mLocalRotation) * vector, mLocalScale);
		}

		public void Rotate(float aX, float aY, float aZ)
		{
			Rotate(new Vector3(aX, aY, aZ), Space.Self);
		}

		public void Rotate(Vector3 aEulers, Space aRelativeTo = Space.Self)
		{
			Quaternion turn = Quaternion.Euler(aEulers);
			if (aRelativeTo == Space.Self)
			{
				mLocalRotation = mLocalRotation * turn;
			}
			else
			{
				rotation = turn * rotation;
			}
		}

		public void Translate(Vector3 aTranslation, Space aRelativeTo = Space.Self)
		{
			position += aRelativeTo == Space.Self ? TransformDirection(aTranslation) : aTranslation;
		}

		public void LookAt(Transform aTarget)
		{
			LookAt(aTarget.position, Vector3.up);
		}

		public void LookAt(Vector3 aWorldPosition, Vector3 aWorldUp)
		{
			Vector3 direction = aWorldPosition - position;
			if (direction != Vector3.zero)
			{
				rotation = Quaternion.LookRotation(direction, aWorldUp);
			}
		}

		private static Vector3 Divide(Vector3 aValue, Vector3 aScale)
		{
			return new Vector3(aScale.x == 0f ? 0f : aValue.x / aScale.x, aScale.y == 0f ? 0f : aValue.y / aScale.y, aScale.z == 0f ? 0f : aValue.z / aScale.z);
		}
	}
}
