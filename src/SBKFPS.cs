using UnityEngine;

/// <summary>
/// Frame-rate counter; call GetFPS or GetFPSInterval once per frame, since each call counts one
/// frame.
/// </summary>
public class SBKFPS : DRAVATROSingletone<SBKFPS>
{
	public float updateInterval = 0.5f;
	private float accum;
	private int frames;
	private float timeleft;
	private string fpsString;
	private float updateUnterval2 = 0.5f;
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
		this.updateUnterval2 = 0.5f;
		this.timeleft2 = this.updateUnterval2;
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
		// Summing instantaneous rates, so a 0.02 s frame at time scale 1 adds 50.
		this.accum += Time.timeScale / Time.deltaTime;
		this.frames++;
		if ((double)this.timeleft <= 0.0)
		{
			float num = this.accum / (float)this.frames;
			this.fpsString = string.Format("{0:F2}", num);
			this.timeleft = this.updateInterval;
			this.accum = 0f;
			this.frames = 0;
			// Only readings between 2 and 80 enter the running average; others update the text but
			// not the history.
			if (num < 80f && num > 2f)
			{
				int num2 = 0;
				float num3 = 0f;
				// Shifts history one slot toward the end, dropping the oldest, and counts already
				// filled slots for averaging.
				for (int i = this.mFPSArray.Length - 1; i > 0; i--)
				{
					if (this.mFPSArray[i - 1] != 0f)
					{
						num2++;
						num3 += this.mFPSArray[i - 1];
					}
					this.mFPSArray[i] = this.mFPSArray[i - 1];
				}
				num2++;
				num3 += num;
				this.mFPSArray[0] = num;
				if (num2 > 0)
				{
					this.mAverageFPS = num3 / (float)num2;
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
		// A new interval takes effect only after the current one runs out.
		this.updateUnterval2 = interval;
		this.timeleft2 -= Time.deltaTime;
		this.accum2 += Time.timeScale / Time.deltaTime;
		this.frames2++;
		if ((double)this.timeleft2 <= 0.0)
		{
			this.fps2 = this.accum2 / (float)this.frames2;
			this.timeleft2 = this.updateUnterval2;
			this.accum2 = 0f;
			this.frames2 = 0;
		}
		return this.fps2;
	}
}
