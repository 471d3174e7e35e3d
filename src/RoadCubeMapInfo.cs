/*
 * Each instance registers its own collider in a static dictionary during Awake, so other code can
 * look up a road piece's cube map by collider. It uses Cube unless the time-of-day manager reports
 * an index of at most 1 and a normalized index of 1 and Cube2 is set, in which case it uses Cube2.
 * GetCube makes that choice itself if it is called before Start has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadCubeMapInfo : MonoBehaviour
{
    public static Dictionary<Collider, RoadCubeMapInfo> CubeMapsDictionary;

    public Cubemap Cube;
    public Cubemap Cube2;
    public float RotationSpeedConstant = 0.5f;
    private Cubemap mCurrentCubeMap;
    private bool mInitialized = false;

    void Awake()
    {
        if (CubeMapsDictionary == null)
        {
            CubeMapsDictionary = new Dictionary<Collider, RoadCubeMapInfo>();
        }

        // Dictionary.Add throws if this collider is already a key.
        CubeMapsDictionary.Add(GetComponent<Collider>(), GetComponent<RoadCubeMapInfo>());

        mCurrentCubeMap = Cube;
        mInitialized = false;
    }

    void Start()
    {
        Init();
    }

    void Init()
    {
        if (DRAVATROSingleManager<TimeOfDayManager>.Instance.GetIndex() <= 1 && DRAVATROSingleManager<TimeOfDayManager>.Instance.GetNormalizedIndex() == 1 && Cube2 != null)
        {
            mCurrentCubeMap = Cube2;
        }

        mInitialized = true;
    }

    public Cubemap GetCube()
    {
        if (!mInitialized)
        {
            Init();
        }

        return mCurrentCubeMap;
    }
}
