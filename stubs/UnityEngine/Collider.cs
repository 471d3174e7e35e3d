// Part of the stand-in for the Unity engine: the base of the colliders.
namespace UnityEngine
{
	public class Collider : Component
	{
		private bool mEnabled = true;
		private bool mIsTrigger;

		public bool enabled
		{
			get { return mEnabled; }
			set { mEnabled = value; }
		}

		public bool isTrigger
		{
			get { return mIsTrigger; }
			set { mIsTrigger = value; }
		}
	}
}
