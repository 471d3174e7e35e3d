/*
 * Measures frame rate from Time.deltaTime, so each method expects one call per frame. GetFPS keeps
 * a formatted string and a running average over up to seven recent interval readings.
 * GetFPSInterval keeps its own separate counters.
 */
using UnityEngine;

public class SBKFPS : DRAVATROSingletone<SBKFPS>
{
	public float updateInterval = 0.5f;
	private float accum;
	private int frames;
	private float timeleft;
	private string fpsString;
	private float updateInterval2 = 0.5f;
	private float accum2;
	private int frames2;
	private float timeleft2;
	private float fps2;
	private float[] mFPSArray;
	private float mAverageFPS;
	public SBKFPS()
	{
		this.timeleft = this.updateInterval;
		this.fpsString = string.Empty;
		this.updateInterval2 = 0.5f;
		this.timeleft2 = this.updateInterval2;
		this.fps2 = 0f;
		this.mFPSArray = new float[7];
		for (int i = 0; i < this.mFPSArray.Length; i++)
		{
			this.mFPSArray[i] = 0f;
		}
		this.mAverageFPS = 0f;
	}
	public string GetFPS()
	{
		this.timeleft -= Time.deltaTime;
		this.accum += Time.timeScale / Time.deltaTime;
		this.frames++;
		if (this.timeleft <= 0f)
		{
			float fps = this.accum / this.frames;
			this.fpsString = string.Format("{0:F2}", fps);
			this.timeleft = this.updateInterval;
			this.accum = 0f;
			this.frames = 0;
			// Only readings between 2 and 80 enter the history. Others update the string but not
			// the average.
			if (fps < 80f && fps > 2f)
			{
				int count = 0;
				float sum = 0f;
				// Shifts the history one slot right, dropping the oldest reading, and sums the
				// nonzero older entries. For example, [30,0,…] plus a new 40 gives (30+40)/2 = 35.
				for (int i = this.mFPSArray.Length - 1; i > 0; i--)
				{
					if (this.mFPSArray[i - 1] != 0f)
					{
						count++;
						sum += this.mFPSArray[i - 1];
					}
					this.mFPSArray[i] = this.mFPSArray[i - 1];
				}
				count++;
				sum += fps;
				this.mFPSArray[0] = fps;
				if (count > 0)
				{
					this.mAverageFPS = sum / count;
				}
			}
		}
		return this.fpsString;
	}
	public float GetAverageFPS()
	{
		return this.mAverageFPS;
	}
	public float GetFPSInterval(float interval)
	{
		// A changed interval takes effect only after the current countdown next expires.
		this.updateInterval2 = interval;
		this.timeleft2 -= Time.deltaTime;
		this.accum2 += Time.timeScale / Time.deltaTime;
		this.frames2++;
		if (this.timeleft2 <= 0f)
		{
			this.fps2 = this.accum2 / this.frames2;
			this.timeleft2 = this.updateInterval2;
			this.accum2 = 0f;
			this.frames2 = 0;
		}
		return this.fps2;
	}
}
