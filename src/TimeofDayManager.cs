/*
 * Chooses a lighting index and applies the matching entry of many parallel inspector arrays:
 * ambient and fog colour, sun colour and intensity, skybox, material colours, shaders and lens
 * flare. Indices come in pairs, one pair per scenario time of day, and one index of the pair is
 * picked at random. When UseTimeOfDay is set, TimeOfDay fixes the index instead and the lighting
 * is reapplied every frame. SetTunnel fades ambient colour and sun intensity toward entry 4 and
 * back when the tunnel state changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class TimeOfDayManager : DRAVATROSingleManager<TimeOfDayManager>
{
    public bool UseTimeOfDay = false;
    public int TimeOfDay = 1;

    public Light Sun;

    public LensFlare LensFlare;
    public float[] LensFlareBrightness;
    public Vector3[] LensFlarePosition;
    public Color[] LensFlareColor;
    public Flare[] Flare;

    /// <summary>
    /// Every array here is indexed by the lighting index, so each needs more entries than the
    /// highest index used.
    /// </summary>
    public Color[] AmbientColor;
    public Color[] FogColor;

    public Color[] DirectionalLightColor;
    public float[] DirectionalLightIntensity;

    public Material[] SkyBox;

    public Material[] DayNightChangeShaders;
    public Texture[] NightLumTextures;

    public Material[] Materials;
    public Color[] Color0;
    public Color[] Color1;
    public Color[] Color2;
    public Color[] Color3;
    public Color[] Color4;
    public Color[] Color5;
    public Color[] Color6;
    public Color[] Color7;
    public Color[] Color8;
    public Color[] Color9;
    public Color[] Color10;
    public Color[] Color11;
    public Color[] Color12;
    public Color[] Color13;
    public Color[] Color14;
    public Color[] Color15;
    public Color[] Color16;
    public Color[] Color17;
    public Color[] Color18;
    public Color[] Color19;
    public Color[] Color20;
    public Color[] Color21;
    public Color[] Color22;
    public Color[] Color23;
    public Color[] Color24;
    /// <summary>
    /// Filled in Start in Color0..Color24 order, so entry i holds the per-index colours for
    /// Materials[i].
    /// </summary>
    private List<Color[]> MaterialColors;
	private Vector3 mLensFlareOffset = Vector3.zero;

	public Vector3 LensFlareOffset { get { return mLensFlareOffset; } }

	public Color[] GroundDiffuse;
    public Color[] EnvDiffuse;

    private int mCurrentIndex = 0;

    private bool mInTunnel;
    private CoroutineThread mTunnelLightChangeThread;
    private float mLerpVal = 0;

    public void SetTunnel(bool tunnelIn, int intencityDegree = 0)
    {
        // Acts only when the tunnel state actually flips, so repeated calls with the same state do
        // nothing.
        if ((!mInTunnel && tunnelIn) || (mInTunnel && !tunnelIn))
        {
            float targetDirectionalLightIntencity = DirectionalLightIntensity[4];
            int targetIndex = 4;
            // The fade runs only for indices below 4; otherwise even mInTunnel stays unchanged.
            if (mCurrentIndex < 4)
            {
                if (mTunnelLightChangeThread == null)
                {
                    mTunnelLightChangeThread = new CoroutineThread();
                }
                mLerpVal = 0;
                float duration = 3;
                // The state flips as the transition starts, so an exit during the entry's
                // transition turns the light back.
                mInTunnel = tunnelIn;

                // Cancelling first stops a fade still in progress, and because mLerpVal was reset
                // the new fade starts from the current lighting.
                mTunnelLightChangeThread.Cancel();
                mTunnelLightChangeThread.Tick(this, duration + 0.2f, () => {
                    if (tunnelIn)
                    {
                        // Each call lerps from the current value toward the target by
                        // SmoothStep(mLerpVal), so the fade compounds and reaches the target once
                        // mLerpVal hits 1, about duration seconds if called once per frame.
                        RenderSettings.ambientSkyColor = Color.Lerp(RenderSettings.ambientSkyColor, AmbientColor[targetIndex], Mathf.SmoothStep(0, 1, mLerpVal));
                        Sun.intensity = Mathf.Lerp(Sun.intensity, targetDirectionalLightIntencity, Mathf.SmoothStep(0, 1, mLerpVal));
                    }
                    else
                    {
                        RenderSettings.ambientSkyColor = Color.Lerp(RenderSettings.ambientSkyColor, AmbientColor[mCurrentIndex], Mathf.SmoothStep(0, 1, mLerpVal));
                        Sun.intensity = Mathf.Lerp(Sun.intensity, DirectionalLightIntensity[mCurrentIndex], Mathf.SmoothStep(0, 1, mLerpVal));
                    }

                    if (mLerpVal < 1)
                    {
                        mLerpVal += Time.deltaTime / duration;
                    }

                    },() => {
                    if (tunnelIn)
                    {
                        RenderSettings.ambientSkyColor = AmbientColor[targetIndex];
                        Sun.intensity = targetDirectionalLightIntencity;
                    }
                    else 
                    {
                        RenderSettings.ambientSkyColor = AmbientColor[mCurrentIndex];
                        Sun.intensity = DirectionalLightIntensity[mCurrentIndex];
                    }
                });
            }
        }
    }

	public void SetLightings()
    {
        int index = TimeOfDay;
        if (!UseTimeOfDay)
        {
            // Scenario types start at 1 and each owns two adjacent indices, e.g. type 2 gives
            // index 2 or 3. Integer Random.Range excludes 100, so only 51..99 pass and the odd
            // index is chosen about 49% of the time.
            int normalTime = (int)DRAVATROSingletone<GameScenario>.Instance.TimeOfDayType - 1;
            index = normalTime * 2;
            if (Random.Range(0, 100) > 50) index++;
        }
        else
        {
            // Writes the scenario type back from the fixed index by inverting the pairing, e.g.
            // TimeOfDay 3 gives type 2.
            DRAVATROSingletone<GameScenario>.Instance.TimeOfDayType = (GameScenario.ETimeOfDayType)(Mathf.FloorToInt(index / 2f) + 1);
        }

        mCurrentIndex = index;
        RenderSettings.ambientSkyColor = AmbientColor[index];
        RenderSettings.fogColor = FogColor[index];
        Sun.color = DirectionalLightColor[index];
        Sun.intensity = DirectionalLightIntensity[index];
        RenderSettings.skybox = SkyBox[index];

        //SHADERS
        if (index < 2)
        {
            // Only the first pair of indices gets the plain diffuse shader. All later indices
            // switch to self-illumination, with a night texture wherever NightLumTextures has an
            // entry for that material.
            for (int i = 0; i < DayNightChangeShaders.Length; i++)
            {
                DayNightChangeShaders[i].shader = Shader.Find("Legacy Shaders/Diffuse Fast");
                DRAVATROSingletone<DRAVATROUtils>.Instance.Log("SHADER" + DayNightChangeShaders[i].shader.name);
            }
            
        }
        else
        {
            for (int i = 0; i < DayNightChangeShaders.Length; i++)
            {
                DayNightChangeShaders[i].shader = Shader.Find("Legacy Shaders/Self-Illumin/Diffuse");
                if (NightLumTextures != null && NightLumTextures.Length > i)
                {
                    DayNightChangeShaders[i].SetTexture("_Illum", NightLumTextures[i]);
                    DayNightChangeShaders[i].SetFloat("_Emission", 1.0f);
                    DRAVATROSingletone<DRAVATROUtils>.Instance.Log("SHADER" + DayNightChangeShaders[i].shader.name);
                }
            }
        }

        // Materials may have at most 25 entries to match MaterialColors, and each ColorN array
        // needs an entry at index.
        for (int i = 0; i < Materials.Length; i++)
        {
            Materials[i].color = MaterialColors[i][index];
        }

        //LENS FLARE
        LensFlare.brightness = LensFlareBrightness[index];
        LensFlare.flare = Flare[index];
        LensFlare.color = LensFlareColor[index];

		mLensFlareOffset = LensFlarePosition[index];
    }


	void Start ()
    {
        MaterialColors = new List<Color[]>();
        MaterialColors.Add(Color0);
        MaterialColors.Add(Color1);
        MaterialColors.Add(Color2);
        MaterialColors.Add(Color3);
        MaterialColors.Add(Color4);
        MaterialColors.Add(Color5);
        MaterialColors.Add(Color6);
        MaterialColors.Add(Color7);
        MaterialColors.Add(Color8);
        MaterialColors.Add(Color9);
        MaterialColors.Add(Color10);
        MaterialColors.Add(Color11);
        MaterialColors.Add(Color12);
        MaterialColors.Add(Color13);
        MaterialColors.Add(Color14);
        MaterialColors.Add(Color15);
        MaterialColors.Add(Color16);
        MaterialColors.Add(Color17);
        MaterialColors.Add(Color18);
        MaterialColors.Add(Color19);
        MaterialColors.Add(Color20);
        MaterialColors.Add(Color21);
        MaterialColors.Add(Color22);
        MaterialColors.Add(Color23);
        MaterialColors.Add(Color24);

        // MaterialColors must be built before this first call, since SetLightings reads it.
        SetLightings();
    }

    void Update()
    {
        // With a fixed index the full setup, including the scenario type write-back, runs again
        // every frame and also overwrites any tunnel fade in progress.
        if (UseTimeOfDay)
        {
            SetLightings();
        }
    }

    public int GetIndex()
    {
        return mCurrentIndex;
    }

    public int GetNormalizedIndex()
    {
        // Gives 0 or 1 for which index of the current pair is in use, e.g. index 5 gives 1.
        return mCurrentIndex % 2 ;
    }
}
