/*
 * Keeps two pieces of environment state: registered lens flare adjusters, each told to
 * AdjustBrightness every LateUpdate, and a sound level that SetSoundLevelSmoothly eases toward a
 * target and GetSmoothSoundLevel reports. Add ignores repeat adjusters.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnvManager : DRAVATROSingleManager<EnvManager>
{
    CoroutineThread mSoundVolumeThread;
    DRAVATROSmoothDamp mSoundVolumeDamp;
    float mSmoothSoundVolume;

    List<ILensFlareAdjust> mLensFlareList;

	// Use this for initialization
    void Awake()
    {
        this.mSoundVolumeDamp = new DRAVATROSmoothDamp();
    }

	// LateUpdate is called once per frame
    void LateUpdate()
    {
        if (this.mLensFlareList == null)
        {
            return;
        }
        foreach (ILensFlareAdjust adjuster in this.mLensFlareList)
        {
            adjuster.AdjustBrightness();
        }
    }

    public void Add(ILensFlareAdjust adjuster)
    {
        if (mLensFlareList == null)
        {
            this.mLensFlareList = new List<ILensFlareAdjust>();
        }
        if (!mLensFlareList.Contains(adjuster))
        {
            this.mLensFlareList.Add(adjuster);
        }
        else
        {
            Debug.Log("aha");
        }
    }

    public void SetSoundLevelSmoothly(float val, float time)
    {
        if (this.mSoundVolumeThread == null)
        {
            this.mSoundVolumeThread = new CoroutineThread();
        }
        // Cancelling first lets a new request replace any fade in progress, starting from the
        // current smoothed value.
        this.mSoundVolumeThread.Cancel();
        // Runs 0.2 seconds longer than the smoothing time; the second callback then sets the level
        // to exactly val.
        this.mSoundVolumeThread.Tick(this, time + 0.2f,
            () => {
                // Unscaled delta keeps the fade moving when Time.timeScale is zero.
                this.mSmoothSoundVolume = mSoundVolumeDamp.SmoothDamp(this.mSmoothSoundVolume, val, time, float.PositiveInfinity, Time.unscaledDeltaTime);
            },
            () => { 
                this.mSmoothSoundVolume = val;

            });
    }

    public float GetSmoothSoundLevel()
    {
        return this.mSmoothSoundVolume;
    }
}
