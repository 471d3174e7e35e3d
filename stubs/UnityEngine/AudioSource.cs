// Part of the stand-in for the Unity engine: a sound player that keeps its settings and play state and makes no sound.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		private float mVolume = 1f;
		private float mPitch = 1f;
		private bool mPlaying;

		public bool loop;

		public float volume
		{
			get { return mVolume; }
			set { mVolume = Mathf.Clamp01(value); }
		}

		public float pitch
		{
			get { return mPitch; }
			set { mPitch = value; }
		}

		// There is no clip to end: a played source plays until stopped.
		public bool isPlaying
		{
			get { return mPlaying; }
		}

		public void Play()
		{
			mPlaying = true;
		}

		public void Stop()
		{
			mPlaying = false;
		}
	}
}
