// Part of the stand-in for the Unity engine: a sound player that keeps its settings and play state and makes no sound.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		private float mVolume = 1f;
		private float mPitch = 1f;
		private bool mPlaying;
		private float mStartTime;

		public AudioClip clip;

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

		// A played clip of known length ends by itself, in real time, unless it loops; without a
		// clip, or with a blank one, the source plays until stopped.
		public bool isPlaying
		{
			get
			{
				if (!mPlaying)
				{
					return false;
				}
				if (loop || clip == null || clip.length <= 0f || mPitch == 0f)
				{
					return true;
				}
				if (Time.unscaledTime - mStartTime >= clip.length / System.Math.Abs(mPitch))
				{
					mPlaying = false;
				}
				return mPlaying;
			}
		}

		public void Play()
		{
			mPlaying = true;
			mStartTime = Time.unscaledTime;
		}

		public void Stop()
		{
			mPlaying = false;
		}
	}
}
