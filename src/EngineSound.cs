/*
 * Drives three engine audio sources each frame from a sibling engine simulator's RPM and motor
 * input. Awake finds the simulator, switches the effect off in scenes with build index 0, 1 or 8,
 * and reads the saved sound level. Update then calls HandleEngineSound, which jitters and smooths
 * two RPM readings and maps them linearly onto each source's pitch and volume limits. Every volume
 * is scaled by the saved level times the environment's smooth sound level.
 */
using UnityEngine;

public class EngineSound : MonoBehaviour
{
    private float mMotorInput = 0.0f;

    public AudioSource EngineThrottleSource;
    public float EngineThrottleMaxPitch;
    public float EngineThrottleMinPitch;
    public float EngineThrottleMaxVol;
    public float EngineThrottleMinVol;

    public AudioSource EngineLowRPMSource;
    public float EngineLowRPMMaxPitch;
    public float EngineLowRPMMinPitch;
    public float EngineLowRPMMaxVol;
    public float EngineLowRPMMinVol;

    public AudioSource EngineHighRPMSource;
    public float EngineHighRPMMaxPitch;
    public float EngineHighRPMMinPitch;
    public float EngineHighRPMMaxVol;
    public float EngineHighRPMMinVol;

    /// <summary>
    /// Smoothing state for the motor input, which is damped with a 0.2 smoothing time.
    /// </summary>
    private DRAVATROSmoothDamp mMotorInputDamp = new DRAVATROSmoothDamp();
    /// <summary>
    /// Jitter amplitude: the throttle reading gets ±RPMNoise/5 and the engine reading gets a
    /// further ±RPMNoise*5, so 10 gives ±2 and about ±52.
    /// </summary>
    public float RPMNoise = 10f;

    private EngineSimulator mEngineSimulator;
    private bool mGarageMode;

    private float mEngineSoundLevel;
    private bool mEngineSoundEnabled;

    /// <summary>
    /// Last frame's smoothed readings; both start at 0, so the first frames ramp up from zero.
    /// </summary>
    private float mGeneratorRPM;
    private float mOnEngineRPM;

    private float EngineRPM { get { return mEngineSimulator.RPM; } }

    private void Awake()
    {
        mEngineSimulator = GetComponent<EngineSimulator>();

        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 0)
        {
            mGarageMode = true;
        }
        else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 1)
        {
            mGarageMode = true;
        }
        else
        {
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 8)
                mGarageMode = true;
            else
                mGarageMode = false;
        }

        mEngineSoundLevel = PlayerData.Instance.SoundLevel;
        // Read once here; below 0.05 HandleEngineSound returns early, so no source is set or
        // started.
        mEngineSoundEnabled = mEngineSoundLevel >= 0.05f;
    }

    private void Start()
    {
        Update();
    }

    private void Update()
    {
        if (mGarageMode)
        {
            // Disabling stops all later Update calls, so garage scenes never start the sources.
            enabled = false;
            return;
        }

        HandleEngineSound();
    }

    private float GetVolume()
    {
        return mEngineSoundLevel * EnvManager.Instance.GetSmoothSoundLevel();
    }

    private void HandleEngineSound()
    {
        if (!mEngineSoundEnabled)
            return;

        float vol = GetVolume();
        // The maps below divide by this span, so MaxEngineRPM must differ from MinEngineRPM.
        float engineSoundRPMRange = (mEngineSimulator.MaxEngineRPM - mEngineSimulator.MinEngineRPM);
        float generatorEngineRPM = EngineRPM + Random.Range(-RPMNoise / 5.0f, RPMNoise / 5.0f);
        float onEngineRPM = generatorEngineRPM + Random.Range(-RPMNoise * 5.0f, RPMNoise * 5.0f);

        // Each lerp averages the new and previous readings equally, e.g. previous 1000 and new
        // 2000 give 1500.
        generatorEngineRPM = Mathf.Lerp(mGeneratorRPM, generatorEngineRPM, 0.5f);
        onEngineRPM = Mathf.Lerp(onEngineRPM, mOnEngineRPM, 0.5f);

        mOnEngineRPM = onEngineRPM;
        mGeneratorRPM = generatorEngineRPM;

        mMotorInput = mMotorInputDamp.SmoothDamp(mMotorInput, mEngineSimulator.GetMotorInput(), 0.2f);

        //engine sound setup
        float enginePitchRange = EngineHighRPMMaxPitch - EngineHighRPMMinPitch;
        float engineLowPitchRange = EngineLowRPMMaxPitch - EngineLowRPMMinPitch;
        // Linear map from the RPM range to the pitch range: with RPM 1000..7000, pitch 0.5..1.5
        // and 4000 RPM, pitch is 0.5 + 3000*1.0/6000 = 1.0. RPM outside the range extrapolates.
        EngineHighRPMSource.pitch = EngineHighRPMMinPitch + ((onEngineRPM - mEngineSimulator.MinEngineRPM) * enginePitchRange) / engineSoundRPMRange;
        EngineLowRPMSource.pitch = EngineLowRPMMinPitch + ((onEngineRPM - mEngineSimulator.MinEngineRPM) * engineLowPitchRange) / engineSoundRPMRange;

        float VolRange = EngineHighRPMMaxVol - EngineHighRPMMinVol;
        float LowVolRange = EngineLowRPMMaxVol - EngineLowRPMMinVol;

        EngineHighRPMSource.volume = (EngineHighRPMMinVol + ((onEngineRPM - mEngineSimulator.MinEngineRPM) * VolRange) / engineSoundRPMRange) * vol;
        // Runs from max volume at minimum RPM down to min volume at maximum RPM, the reverse of
        // the high source, so the two crossfade as RPM rises.
        EngineLowRPMSource.volume = (EngineLowRPMMaxVol - ((onEngineRPM - mEngineSimulator.MinEngineRPM) * LowVolRange) / engineSoundRPMRange) * vol;

        //engine throt setup
        float throtPitchRange = EngineThrottleMaxPitch - EngineThrottleMinPitch;
        float throtVolRange = EngineThrottleMaxVol - EngineThrottleMinVol;
        EngineThrottleSource.pitch = EngineThrottleMinPitch + ((generatorEngineRPM - mEngineSimulator.MinEngineRPM) * throtPitchRange) / engineSoundRPMRange;
        EngineThrottleSource.volume = EngineThrottleMinVol + ((generatorEngineRPM - mEngineSimulator.MinEngineRPM) * throtVolRange) / engineSoundRPMRange;
        // Smoothed motor input also scales the throttle volume, so it is silent at zero input.
        EngineThrottleSource.volume *= mMotorInput * vol;

        // Play only when stopped, so the clip isn't restarted every frame.
        if (!EngineThrottleSource.isPlaying)
            EngineThrottleSource.Play();

        if (!EngineHighRPMSource.isPlaying)
            EngineHighRPMSource.Play();

        if (!EngineLowRPMSource.isPlaying)
            EngineLowRPMSource.Play();
    }
}
