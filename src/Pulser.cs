/*
 * Generates a timed on/off pulse: each Output call subtracts Time.deltaTime from a countdown
 * loaded with LowInterval plus HighInterval, returning true above LowInterval and false below.
 * Start and Stop reload both the countdown and the remaining pulse count from TotalPulseCount.
 */
using UnityEngine;

public class Pulser
{
	private float mValue;
	private float mHighInterval;
	private float mLowInterval;

	private int	  mTotalPulseCount;
	private int	  mPulseCount;

	private bool  mStart;


	public Pulser()
	{
		mStart	= false;
		mValue	= 0f;
		// With -1, Start copies -1 and the first finished cycle leaves -2, so just one cycle runs.
		mTotalPulseCount = -1;
	}
	public Pulser(float lowInterval, float highInterval, int count)
	{
		mLowInterval = lowInterval;
		mHighInterval = highInterval;
		mStart	= false;
		mValue	= 0f;
		mTotalPulseCount = count;
	}
	
	public float HighInterval
	{
		get { return mHighInterval; }
		set {mHighInterval = value; }
	}
	
	public float LowInterval
	{
		get { return mLowInterval; }
		set {mLowInterval = value; }
	}
	
	public float Value
	{
		get { return mValue; }
	}

	public int TotalPulseCount
	{
		get { return mTotalPulseCount; }
		set { mTotalPulseCount = value; }
	}

	public int CurrentPulseCount
	{
		get { return mTotalPulseCount - mPulseCount ; }
	}

	public bool IsRunning
	{
		get
		{
			return mStart;
		}
	}	

	/*
	 *	パルサーを始動させる
	 * 
	 * 	引数	: なし
	 * 	戻り値  : なし
	 */
	 public void Start()
	{
		mValue = mLowInterval + mHighInterval;
		mPulseCount = mTotalPulseCount;
		mStart = true;
	}
	
	/*
	 *	パルサーを一時停止させる
	 * 
	 * 	引数	: なし
	 * 	戻り値  : なし
	 */
	 public void Pause()
	{
		mStart = false;
	}
	
	/*
	 *	パルサーを停止させる
	 * 
	 * 	引数	: なし
	 * 	戻り値  : なし
	 */
	 public void Stop()
	{
		mValue = mLowInterval + mHighInterval;
		mPulseCount = mTotalPulseCount;	
		mStart = false;
	}
	
	/*
	 *	パルサーをリセットする
	 * 
	 * 	引数	: なし
	 * 	戻り値  : なし
	 */
	 public void Reset()
	{
		mValue = mLowInterval + mHighInterval;
	}


	/*
	 *	パルサーからの出力を得る
	 * 
	 * 	引数	: なし
	 * 	戻り値  : パルス値true/false
	 */
	 public bool Output()
	{	
		bool	ret = false;

		// パルサー更新
		if ( mStart )
		{
			mValue -= Time.deltaTime;

			// Example: low 0.2, high 0.3 loads 0.5, so true for 0.3 s, then false for 0.2 s.
			if ( mValue  > mLowInterval )
			{
				ret = true;
			}
			else if ( mValue > 0 )
			{
				ret = false;
			}
			else
			{
				// A cycle ends; the frame reaching zero returns false, and the pulser stops once
				// the count drops to zero or below.
				mPulseCount --;
				
				if ( mPulseCount > 0 )
				{
					mValue = mLowInterval + mHighInterval;
					mStart = true;
				}
				else
				{
					mStart = false;
				}
			}
		}
		
		return ret;
	}
}
