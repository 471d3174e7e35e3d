// Part of the stand-in for the Unity engine: a light that keeps its colour and intensity and lights nothing.
namespace UnityEngine
{
	public class Light : Behaviour
	{
		private Color mColor = Color.white;
		private float mIntensity = 1f;

		public Color color
		{
			get { return mColor; }
			set { mColor = value; }
		}

		public float intensity
		{
			get { return mIntensity; }
			set { mIntensity = value; }
		}
	}
}
