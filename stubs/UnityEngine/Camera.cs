// Part of the stand-in for the Unity engine: a camera that keeps its view settings and renders nothing; it fills the whole screen.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		private float mFieldOfView = 60f;
		private float mNearClipPlane = 0.3f;
		private float mOrthographicSize = 5f;
		private float mAspect = -1f;

		public bool orthographic;

		// Vertical field of view in degrees.
		public float fieldOfView
		{
			get { return mFieldOfView; }
			set { mFieldOfView = value; }
		}

		public float nearClipPlane
		{
			get { return mNearClipPlane; }
			set { mNearClipPlane = value; }
		}

		// Half the view's height in world units, when orthographic.
		public float orthographicSize
		{
			get { return mOrthographicSize; }
			set { mOrthographicSize = value; }
		}

		public int pixelWidth
		{
			get { return Screen.width; }
		}

		public int pixelHeight
		{
			get { return Screen.height; }
		}

		// Width over height: the screen's, unless set.
		public float aspect
		{
			get
			{
				if (mAspect > 0f)
				{
					return mAspect;
				}
				return pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f;
			}
			set { mAspect = value; }
		}

		// Viewport x and y run 0..1 across the view; z is the distance in front of the camera.
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float lHalfHeight;
			if (orthographic)
			{
				lHalfHeight = mOrthographicSize;
			}
			else
			{
				lHalfHeight = position.z * Mathf.Tan(mFieldOfView * 0.5f * Mathf.Deg2Rad);
			}
			float lHalfWidth = lHalfHeight * aspect;
			Transform lTransform = transform;
			Vector3 lLocal = new Vector3((position.x * 2f - 1f) * lHalfWidth, (position.y * 2f - 1f) * lHalfHeight, position.z);
			return lTransform.position + lTransform.rotation * lLocal;
		}
	}
}
