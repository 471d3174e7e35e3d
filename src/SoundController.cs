/*
 * Holds one AudioSource and a base volume for each sound, and applies the player's saved music and
 * effect levels to them. Start reads both levels from PlayerData. SetMusicLevel and
 * SetSoundEffectLevel write the level back, save, and set each source's volume to its base level
 * times the master level. Each Play method checks the effects-enabled flag set by
 * SetSoundEffectLevel, so nothing new starts below the threshold, while stop requests still go
 * through.
 */
using UnityEngine;

public class SoundController : DRAVATROSingleManager<SoundController>, IMenuSoundInterface
{
    /// <summary>
    /// Each ...Level field is that sound's base volume, multiplied by the master level when volumes
    /// are applied.
    /// </summary>
    public float MenuBackGroundMusicLevel;
    public AudioSource MenuBackGroundMusic;
    public float ButtonSoundLevel;
    public AudioSource ButtonSoundEffect;
	public float CashRegisterSoundLevel;
    public AudioSource CashRegisterSound;
    public float VehicleSetupSoundLevel;
    public AudioSource VehicleSetupSound;
    public float CashSoundLevel;
    public AudioSource CashSound;
	public float CoinSoundLevel;
	public AudioSource CoinSound;
	public float TypingSoundLevel;
	public AudioSource TypingSound;
    public float AchievementSoundLevel;
    public AudioSource AchievementSound;
    public float GameOverTranstitionSoundLevel;
    public AudioSource GameOverTranstitionSound;
	public float CoinCountSoundLevel;
	public AudioSource CoinCountSound;
    public float CheckPointSoundLevel;
    public AudioSource CheckPointSound;
    public float TikTakSoundLevel;
    public AudioSource TikTakSound;
    public float EngineSoundLevel;
    public AudioSource EngineSound;
    public float CarPassSoundLevel;
    public AudioSource CarPassSound;
    public float CarPassSound2Level;
    public AudioSource CarPassSound2;
    public float CountDownSoundLevel;
    public AudioSource CountDownSound;
    public float CountDownLastSoundLevel;
    public AudioSource CountDownLastSound;
    public float ImpactSoundLevel;
    public AudioSource ImpactSound;

    /// <summary>
    /// The effect level actually applied, forced to 0 when effects are disabled.
    /// </summary>
    private float mSoundEffectLevel;
	private float mMusicLevel;

    private bool mMenuMusicEnabled;
    private bool mSoundEffectEnabled;

	private void Start()
    {
        // Applying the saved levels also writes them back and saves PlayerData once per call.
        SetMusicLevel(DRAVATROSingletone<PlayerData>.Instance.MusicLevel);
        SetSoundEffectLevel(DRAVATROSingletone<PlayerData>.Instance.SoundLevel);
	}

    /// <summary>
    /// Starts or stops the menu music only on a real change of state and records the flag both here
    /// and in PlayerData; the caller saves.
    /// </summary>
    private void SetMusicEnabledState(bool enabled)
    {
        if (enabled)
        {
            if (!MenuBackGroundMusic.isPlaying)
            {
                MenuBackGroundMusic.Play();
            }
        }
        else
        {
            if (MenuBackGroundMusic.isPlaying)
            {
                MenuBackGroundMusic.Stop();
            }
        }

        DRAVATROSingletone<PlayerData>.Instance.MusicEnabled = enabled;
        mMenuMusicEnabled = enabled;
    }


	/// <summary>
	/// The level is stored and saved even without a music source. Music counts as on only above
	/// 0.05, so 0.05 stops it while the same value still enables effects.
	/// </summary>
	public void SetMusicLevel(float val)
    {
        DRAVATROSingletone<PlayerData>.Instance.MusicLevel = val;

		mMusicLevel = val;
        if (MenuBackGroundMusic != null)
        {
            MenuBackGroundMusic.volume = MenuBackGroundMusicLevel * mMusicLevel;
            SetMusicEnabledState(val > 0.05f);
        }
        DRAVATROSingletone<PlayerData>.Instance.Save();
    }

    public void SetSoundEffectLevel(float val)
    {
        mSoundEffectLevel = val;
        // Effects are on at 0.05 or more. The raw level is saved even when it is too low and only
        // the applied level drops to 0, e.g. 0.03 saves SoundLevel 0.03 and SoundEnabled false and
        // silences every source below.
        mSoundEffectEnabled = val >= 0.05f;
        DRAVATROSingletone<PlayerData>.Instance.SoundLevel = mSoundEffectLevel;
        DRAVATROSingletone<PlayerData>.Instance.SoundEnabled = mSoundEffectEnabled;
        DRAVATROSingletone<PlayerData>.Instance.Save();
        if (!mSoundEffectEnabled)
        {
            mSoundEffectLevel = 0;
        }

        // Unassigned sources are skipped here, but the Play methods call their source directly, so
        // any sound that is played must be assigned.
        if (ButtonSoundEffect != null)
        {
            ButtonSoundEffect.volume = ButtonSoundLevel * mSoundEffectLevel;
        }
		if (CashRegisterSound != null)
		{
            CashRegisterSound.volume = CashRegisterSoundLevel * mSoundEffectLevel;
		}
		if (VehicleSetupSound != null)
		{
            VehicleSetupSound.volume = VehicleSetupSoundLevel * mSoundEffectLevel;
		}
		if (CashSound != null)
		{
            CashSound.volume = CashSoundLevel * mSoundEffectLevel;
		}
		if (CoinSound != null)
		{
			CoinSound.volume = CoinSoundLevel * mSoundEffectLevel;
		}
		if (TypingSound != null)
		{
			TypingSound.volume = TypingSoundLevel * mSoundEffectLevel;
		}
        if (AchievementSound != null)
        {
            AchievementSound.volume = AchievementSoundLevel * mSoundEffectLevel;
        }
        if (CarPassSound != null)
        {
            CarPassSound.volume = CarPassSoundLevel * mSoundEffectLevel;
        }
        if (CarPassSound2 != null)
        {
            CarPassSound2.volume = CarPassSound2Level * mSoundEffectLevel;
        }
        if (TikTakSound != null)
        {
            TikTakSound.volume = TikTakSoundLevel * mSoundEffectLevel;
        }
        if (EngineSound != null)
        {
            EngineSound.volume = EngineSoundLevel * mSoundEffectLevel;
        }
        if (CheckPointSound != null)
        {
            CheckPointSound.volume = CheckPointSoundLevel * mSoundEffectLevel;
        }
        if (GameOverTranstitionSound != null)
        {
            GameOverTranstitionSound.volume = GameOverTranstitionSoundLevel * mSoundEffectLevel;
        }
        if (CoinCountSound != null)
        {
            CoinCountSound.volume = CoinCountSoundLevel * mSoundEffectLevel;
        }
        if (CountDownSound != null)
        {
            CountDownSound.volume = CountDownSoundLevel * mSoundEffectLevel;
        }
        if (CountDownLastSound != null)
        {
            CountDownLastSound.volume = CountDownLastSoundLevel * mSoundEffectLevel;
        }
        if (ImpactSound != null)
        {
            ImpactSound.volume = ImpactSoundLevel * mSoundEffectLevel;
        }
    }

    public void PlayButtonSound()
    {
        // Every Play method follows this gate: with effects off the call returns without touching
        // the source.
        if (!mSoundEffectEnabled)
            return;

		ButtonSoundEffect.Play();
	}


	public void PlayCashRegisterSound()
    {
        if (!mSoundEffectEnabled)
            return;

        CashRegisterSound.Play();
    }

    public void PlaySetupSound()
    {
        if (!mSoundEffectEnabled)
            return;

        VehicleSetupSound.Play();
    }

    public void PlayCashSound(float time)
    {
        if (!mSoundEffectEnabled)
            return;

        // Each call starts the clip and schedules its own stop after time seconds through
        // DelayedInvoke.
        CashSound.Play();
		new DelayedInvoke(this, time, () => { CashSound.Stop(); });
    }


	public void PlayGoldSound(float time)
	{
		if (!mSoundEffectEnabled)
			return;
		
		CoinSound.Play();
		new DelayedInvoke(this, time, () => { CoinSound.Stop(); });
	}


	public void PlayTypingSound(float time)
	{
		if (!mSoundEffectEnabled)
			return;
		
		TypingSound.Play();
		new DelayedInvoke(this, time, () => { TypingSound.Stop(); });
	}

    public void PlayAchievementSound()
    {
        if (!mSoundEffectEnabled)
            return;

        AchievementSound.Play();
    }

    /// <summary>
    /// Starts or stops the looping tick sound and can rescale it. Stopping ignores the effects
    /// flag. An aVolume below 0 keeps the current volume and 0 stops a playing source; otherwise
    /// the volume is base * master * aVolume, e.g. 0.8 * 1 * 0.5 = 0.4.
    /// </summary>
    public void PlayLoopedTikTakSound(bool play, float aVolume = -1)
    {
        if (play)
        {
            if (!mSoundEffectEnabled)
                return;

            if (!TikTakSound.isPlaying)
            {
                TikTakSound.loop = true;
                TikTakSound.Play();
            }
        }
        else
        {
            if (TikTakSound.isPlaying)
            {
                TikTakSound.Stop();
            }
        }

        // After a stop request the source no longer reports playing, so the volume step is
        // skipped.
        if (aVolume >= 0 && TikTakSound.isPlaying)
        {
            if (aVolume == 0)
            {
                TikTakSound.Stop();
            }
            else
            {
                TikTakSound.volume = TikTakSoundLevel * mSoundEffectLevel * aVolume;
            }
        }
    }

    public void PlayGameOverTranstitionSound()
    {
        if (!mSoundEffectEnabled)
            return;

        GameOverTranstitionSound.Play();
    }

    public void PlayEngineSound()
    {
        if (!mSoundEffectEnabled)
            return;

        EngineSound.Play();
    }

    public void PlayCheckPointSound()
    {
        if (!mSoundEffectEnabled)
            return;

        CheckPointSound.Play();
    }

    /// <summary>
    /// Returns true only when it started the clip; false means effects are off or the clip is
    /// already playing, so overlapping calls do not restart it.
    /// </summary>
    public bool PlayCarPassSound()
    {
        if (!mSoundEffectEnabled)
            return false;

        if (CarPassSound.isPlaying)
            return false;

        CarPassSound.Play();
        return true;
    }

    public bool PlayCarPassSound2()
    {
        if (!mSoundEffectEnabled)
            return false;

        if (CarPassSound2.isPlaying)
            return false;

        CarPassSound2.Play();
        return true;
    }
	
	/// <summary>
	/// Each play request restarts the loop from the beginning, and stopping is not gated on the
	/// effects flag.
	/// </summary>
	public void PlayCoinCountSound(bool play)
    {
        if (play)
        {
            if (!mSoundEffectEnabled)
                return;

		    CoinCountSound.loop = true;
		    CoinCountSound.Play();
        }
        else
        {
            CoinCountSound.Stop();
        }
	}

    public void PlayCountDownSound()
    {
        if (!mSoundEffectEnabled)
            return;

        CountDownSound.Play();
    }

    public void PlayCountDownLastSound()
    {
        if (!mSoundEffectEnabled)
            return;

        CountDownLastSound.Play();
    }

    public void PlayImpactSound()
    {
        if (!mSoundEffectEnabled)
            return;

        ImpactSound.Play();
    }
}
