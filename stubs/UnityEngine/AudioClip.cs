// Part of the stand-in for the Unity engine: a sound; no samples are kept, only its length.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		private float mLength;

		// Length in seconds; a blank clip has none.
		public float length
		{
			get { return mLength; }
		}

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip lClip = new AudioClip();
			lClip.name = name;
			lClip.mLength = frequency > 0 ? (float)lengthSamples / frequency : 0f;
			return lClip;
		}
	}
}
