// Part of the stand-in for the Unity engine: a lens flare that keeps its settings and draws nothing.
namespace UnityEngine
{
	public class LensFlare : Behaviour
	{
		private float mBrightness = 1f;
		private Color mColor = Color.white;
		private Flare mFlare;

		public float brightness
		{
			get { return mBrightness; }
			set { mBrightness = value; }
		}

		public Color color
		{
			get { return mColor; }
			set { mColor = value; }
		}

		public Flare flare
		{
			get { return mFlare; }
			set { mFlare = value; }
		}
	}
}
