/*
 * Pools AI traffic vehicles, spawns them onto newly created road segments around the player, and
 * drives their per-frame updates. Init loads every vehicle prefab once into an inactive pool keyed
 * by sequential ID and registers each vehicle's box colliders in a static collider-to-vehicle map.
 * Vehicles then move between the pool and the on-road dictionary through CreateVehicle,
 * DeleteVehicle and DeleteVehicles. OnRoadCreated turns the scenario's traffic density and the
 * segment length into a vehicle count and spawn distances, which CreateVehicle filters by distance
 * from the player, road side and overlap raycasts. Update does nothing until Init has run; after
 * that it ticks near vehicles every frame and far ones in four staggered groups, and it spreads
 * raycasts over frames.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using Extentions;

public class VehicleManager : MonoBehaviour
{
    public float HornDopplerLevel = 0.5f;
    public float HornMaxDistance = 500;
    public float HornMinDistance = 1;
    public float HornPitch = 1;
    public float HornSpitialBlend = 0.7f;
    public float HornSpread;
    public int PoolCountPerVehicle = 2;
    /// <summary>
    /// Overwritten by OnRoadCreated for every new road segment, so the inspector value only matters
    /// until the first one arrives.
    /// </summary>
    public int mVehicleCreationCount = 7;
    /// <summary>
    /// Minimum spawn distance ahead of the player; the minimum behind is this divided by 2.5, so
    /// 400 gives 160.
    /// </summary>
    public float PlaceDistance = 400;
    public Transform PoolObjects;
    public Transform AliveObjects;
    public float VehicleInitialSpeed = 16;
    /// <summary>
    /// These six distances are chosen by camera mode through ClosePlayerVehicleFront_ and
    /// ClosePlayerVehicleBack_.
    /// </summary>
    public float ClosePlayerVehicleFront = 100;
    public float ClosePlayerVehicleBack = 2;
    public float ClosePlayerVehicleFrontTFCam = 130;
    public float ClosePlayerVehicleBackTFCam = 2;
    public float ClosePlayerVehicleFrontInCam = 100;
    public float ClosePlayerVehicleBackInCam = 30;

    private Transform mPlayerVehicle;
    /// <summary>
    /// Inactive vehicles parked under PoolObjects, keyed by the sequential ID assigned at load
    /// time.
    /// </summary>
    private Dictionary<int, AIVehicle> mAIVehcilesInPool;
    private Dictionary<int, AIVehicle> mAIVehcilesOnRoad;
    /// <summary>
    /// Static and rebuilt in Awake, so the static lookups read whichever manager woke last; each
    /// vehicle can have up to three entries: its main collider and its front and back overtake
    /// colliders.
    /// </summary>
    public static Dictionary<UnityEngine.Collider, AIVehicle> AIVehiclesByColliders;
    private Vector3 mPoolPosition;
    private bool mInitiated;

    private int mCreatedRoadCount;
    private bool mPaused;
    private bool mIsMultiplayer;

    private int mCameraMode;

    //For Raycast Optimization
    private int mVehicleRaycastIndex;
    /// <summary>
    /// Cycles 0 to 3; only far vehicles whose LineIndex equals it tick in a given frame.
    /// </summary>
    private int mVehicleFarTickIndex;
    /// <summary>
    /// Sum of the last four frame deltas, used as the time step for far vehicles that tick once
    /// every four frames.
    /// </summary>
    private float mDTTimes4;
    private float[] mDTs = new float[4];
    private int mDTIndex;
    /// <summary>
    /// Frame counter; until it reaches 4, mDTs is still being filled and the window sum is
    /// estimated as four times the current delta.
    /// </summary>
    private long m4ThTick;

    /// <summary>
    /// Total vehicles loaded; IDs run from 0 to this minus one, which the multiplayer pool search
    /// relies on.
    /// </summary>
    private int mNumOfVehicles;
    private static OpponentVehicleController mOpponontVehicleController;
    private static IVehicleControlInterface mPlayerVehicleInterface;

    /// <summary>
    /// Flips on each fractional density so that vehicle counts alternate between rounding down and
    /// rounding up.
    /// </summary>
    bool mRemind;

    private StreamWriter fileWriter;

    public Transform PlayerVehicle
    {
        get { return mPlayerVehicle; }
    }

    public int VehicleCreationCount
    {
        get { return mVehicleCreationCount; }
    }

    public bool PlayerVehicleCrahsed
    {
        get { return mPlayerVehicleInterface.Crashed; }
    }

    public float AverageSpeedKmh
    {
        get 
        {
            // Example: TopSpeed 250 and AccTime 5 give 260; in the default branch 260 / 3.4 is
            // about 76.5, which is inside the 57 to 110 clamp.
            float lAvg = Config.Game.PlayerVehiclePerformancedata.TopSpeed + 15 - Config.Game.PlayerVehiclePerformancedata.AccTime;

            if (DRAVATROSingletone<GameScenario>.Instance.ModeType == GameScenario.EModeType.eCARRIER 
                && PlayerData.CarrierInfo.GetCarrierInfoByName(DRAVATROSingletone<PlayerData>.Instance.SelectedCarrierStage).Type == PlayerData.CarrierInfo.ECarrierInfoType.eOvertake)
            {
                
                // Overtake carrier stages use a larger divisor and a lower cap, so 260 becomes
                // about 68.4, clamped to 57 to 90.
                lAvg /= 3.8f;
                lAvg = Mathf.Clamp(lAvg, 57, 90);
            }
            else
            {
                lAvg /= 3.4f;
                lAvg = Mathf.Clamp(lAvg, 57, 110);
            }

            return lAvg;
        }
    }

    public float ClosePlayerVehicleFront_
    {
        get
        {
            // Hood shares the inside-camera front distance, and any unlisted mode falls back to
            // the fixed traffic camera value.
            if (mCameraMode == (int)CameraController.ECameraMode.TrafficRacer)
                return ClosePlayerVehicleFrontTFCam;
            else if (mCameraMode == (int)CameraController.ECameraMode.Outside)
                return ClosePlayerVehicleFront;
            else if (mCameraMode == (int)CameraController.ECameraMode.Inside || mCameraMode == (int)CameraController.ECameraMode.Hood)
                return ClosePlayerVehicleFrontInCam;

            return ClosePlayerVehicleFrontTFCam;
        }
    }

    public float ClosePlayerVehicleBack_
    {
        get
        {
            if (mCameraMode == (int)CameraController.ECameraMode.TrafficRacer)
                return ClosePlayerVehicleBackTFCam;
            else if (mCameraMode == (int)CameraController.ECameraMode.Outside || mCameraMode == (int)CameraController.ECameraMode.Hood)
                return ClosePlayerVehicleBack;
            else if (mCameraMode == (int)CameraController.ECameraMode.Inside)
                return ClosePlayerVehicleBackInCam;

            // Any camera mode not listed falls back to the fixed-camera back distance.
            return ClosePlayerVehicleBackTFCam;
        }
    }

    public void SetCameraMode(int aCameraMode)
    {
        mCameraMode = aCameraMode;
    }

    void Awake()
    {
        // Loaded vehicles spawn high above the play area so they stay out of view before being
        // pooled.
        mPoolPosition = new Vector3(0, 100000, 0);
        mAIVehcilesInPool = new Dictionary<int, AIVehicle>();
        mAIVehcilesOnRoad = new Dictionary<int, AIVehicle>();
        // The static collider map is replaced on every Awake, discarding entries from any earlier
        // manager.
        AIVehiclesByColliders = new Dictionary<UnityEngine.Collider, AIVehicle>();
    }

    // Use this for initialization
    void Start()
    {
        mCreatedRoadCount = 0;
        // Seeds the four-frame time step so far vehicles get a sensible value before Update fills
        // the window.
        mDTTimes4 = Time.deltaTime * 4;

    }

    public void SetPausedState(bool aPaused)
    {
        mPaused = aPaused;
    }

    // Update is called once per frame
    void Update()
    {
        float lDT = Time.deltaTime;
        // After four frames, the four deltas shift left and the newest goes last, so mDTTimes4 is
        // a true sliding sum; at 0.016 s per frame it is 0.064.
        if (m4ThTick >= 4)
        {
            mDTs[0] = mDTs[1];
            mDTs[1] = mDTs[2];
            mDTs[2] = mDTs[3];
            mDTs[3] = lDT;

            mDTTimes4 = mDTs[0] + mDTs[1] + mDTs[2] + mDTs[3];
        }
        else
        {
            mDTTimes4 = lDT * 4;
            // mDTIndex only advances during the first four frames, so it stays within the array.
            mDTs[mDTIndex] = lDT;
            mDTIndex++;
        }

        m4ThTick++;

        //Запуск всех машин
        List<AIVehicle> lVs = new List<AIVehicle>(mAIVehcilesOnRoad.Values);

        // The timing window keeps updating before Init, but no vehicle moves or raycasts until the
        // pool has been loaded.
        if (!mInitiated)
            return;

        if (mPaused)
        {
            // While paused, vehicles only get PauseTick with unscaled time, and the far-tick and
            // raycast cursors stay where they are.
            for (int i = 0; i < lVs.Count; i++)
            {
                AIVehicle lAv = lVs[i];

                if (lAv.enabled)
                    lAv.PauseTick(Time.unscaledDeltaTime);
            }

            return;
        }

        // lVs is a snapshot of the on-road values, so the loop is unaffected if the dictionary
        // changes while vehicles tick.
        for (int i = 0; i < lVs.Count; i++)
        {
            AIVehicle lAv = lVs[i];
            if (lAv.enabled)
            {
                if (lAv.CloseToPlayerVehicle)
                    lAv.Tick(lDT);
                else
                {
                    // A far vehicle in lane 2 ticks only in frames where the cursor is 2,
                    // receiving about four frames of elapsed time at once.
                    if (lAv.LineIndex == mVehicleFarTickIndex)
                        lAv.Tick(mDTTimes4);
                }
            }
        }

        mVehicleFarTickIndex++;
        if (mVehicleFarTickIndex == 4)
            mVehicleFarTickIndex = 0;

        //Делим тики рейкастов. Получается код чуть длиннее, но тики обрабатываются по 4 рейкаста - это нужно для оптимизации.
        if (mVehicleRaycastIndex < lVs.Count - 3)
        {
            // At most four vehicles raycast per frame, and the cursor walks the list. With 10
            // vehicles, frames cover 0 to 3, 4 to 7, then 8 and 9; the next frame resets the
            // cursor to 0 and casts nothing.
            lVs[mVehicleRaycastIndex].RaycastOperations();
            lVs[mVehicleRaycastIndex + 1].RaycastOperations();
            lVs[mVehicleRaycastIndex + 2].RaycastOperations();
            lVs[mVehicleRaycastIndex + 3].RaycastOperations();
            mVehicleRaycastIndex++;
            mVehicleRaycastIndex++;
            mVehicleRaycastIndex++;
            mVehicleRaycastIndex++;
        }
        else if (mVehicleRaycastIndex < lVs.Count - 2)
        {
            lVs[mVehicleRaycastIndex].RaycastOperations();
            lVs[mVehicleRaycastIndex + 1].RaycastOperations();
            lVs[mVehicleRaycastIndex + 2].RaycastOperations();
            mVehicleRaycastIndex++;
            mVehicleRaycastIndex++;
            mVehicleRaycastIndex++;
        }
        else if (mVehicleRaycastIndex < lVs.Count - 1)
        {
            lVs[mVehicleRaycastIndex].RaycastOperations();
            lVs[mVehicleRaycastIndex + 1].RaycastOperations();
            mVehicleRaycastIndex++;
            mVehicleRaycastIndex++;
        }
        else if (mVehicleRaycastIndex < lVs.Count)
        {
            lVs[mVehicleRaycastIndex].RaycastOperations();
            mVehicleRaycastIndex++;
        }
        else
            mVehicleRaycastIndex = 0;
    }

    private void RetreiveDependicies()
    {
        // Order matters: the first five names get a single copy each.
        string[] lVehicleNames = new string[] {
            "DAF_XF_2013",
            "Renault_Magnum_2011",
            "MB_Unimog_U5023_2013",
            "Setra_S411_HD_2009",               
            "Nissan_Atleon_2004",
            "BMW_3_ActiveHybrid_2013",      
            "Hyundai_I20",
            "Renault_Clio_2013",
            "Honda_CRV_2013",                   
            "Hyundai_Santa_Fe_2013",
            "Mazda_2_2011",
            "Peugeot_301_2013",
            "Range_Rover_2012",                 
            "Skoda_Octavia_Combi_2013",
            "VW_Golf_VII_2013",
            "Ford_Focus_ST_Wagon_2012",
            "VW_T5_Multivan_2011",            
            "MB_S600_Guard_Pullman_2010",
            "Kia_Picanto_2017",
            "2013_Isuzu_DMax",
            "Volvo_V60_2015",
            "VW_CC_2013",
            "Audi_S7_Sportback_2013"

        };

        mNumOfVehicles = 0;

        for (int i = 0; i < lVehicleNames.Length; i++)
        {
            // Single player loads 5 × 1 + 18 × 2 = 41 vehicles; multiplayer loads 23 × 4 = 92.
            int lCopyCount = 2;

            if (i < 5)
                lCopyCount = 1;

            if (mIsMultiplayer)
                lCopyCount = 4;

            for (int k = 0; k < lCopyCount; k++)
            {
                // Each copy is a separate instance placed at the pool position before being
                // parked.
                GameObject lVehicle = DRAVATROSingletone<DRAVATROUtils>.Instance.LoadItem(lVehicleNames[i], mPoolPosition, Vector3.zero);

                AIVehicle lAIVeh = lVehicle.GetComponent<AIVehicle>();
                lAIVeh.Manager = this;
                // IDs are assigned in load order, so they stay contiguous and are unique within
                // this manager.
                lAIVeh.ID = mNumOfVehicles;

                UnityEngine.BoxCollider lMainCollider = null;

                // Prefers the collider on ColliderTransform and falls back to the first
                // BoxCollider found among the children.
                if (lAIVeh.ColliderTransform != null)
                    lMainCollider = lAIVeh.ColliderTransform.GetComponent<UnityEngine.BoxCollider>();

                if (lMainCollider == null)
                    lMainCollider = lVehicle.GetComponentInChildren<UnityEngine.BoxCollider>();

                if (lMainCollider != null)
                {
                    //Adding to collider list
                    AIVehiclesByColliders.Add(lMainCollider, lAIVeh);
                }

                UnityEngine.BoxCollider lFrontCollider = null;
                if (lAIVeh.FrontOvertakeColliderTransform != null)
                    lFrontCollider = lAIVeh.FrontOvertakeColliderTransform.GetComponent<UnityEngine.BoxCollider>();

                if (lFrontCollider != null)
                {
                    // Front trigger is 1.5 units wider than the body and 1 unit deep; the back
                    // trigger below is 2 units wider.
                    lFrontCollider.size = new Vector3(lMainCollider.size.x + 1.5f, lMainCollider.size.y, 1);

                    AIVehiclesByColliders.Add(lFrontCollider, lAIVeh);
                }

                UnityEngine.BoxCollider lBackCollider = null;
                if (lAIVeh.BackOvertakeColliderTransform != null)
                    lBackCollider = lAIVeh.BackOvertakeColliderTransform.GetComponent<UnityEngine.BoxCollider>();

                if (lBackCollider != null)
                {
                    lBackCollider.size = new Vector3(lMainCollider.size.x + 2, lMainCollider.size.y, 1);
                    AIVehiclesByColliders.Add(lBackCollider, lAIVeh);
                }

                // Every loaded vehicle starts inactive in the pool; CreateVehicle is what brings
                // them onto the road.
                PushToPool(lAIVeh);

                mNumOfVehicles++;
            }
        }
    }

    public static IVehicleControlInterface PlayerVehicleInterface 
    {
        get { return mPlayerVehicleInterface; }
    }

    public static OpponentVehicleController OpponontVehicleController
    {
        get { return mOpponontVehicleController; }
    }

    public void Init(Transform aPlayerVehicle, IVehicleControlInterface aPlayerVehicleInterface, OpponentVehicleController aOpponent)
    {
        // Init runs only once per manager; later calls keep the first player and opponent.
        if (mInitiated)
            return;

        // Must be set before RetreiveDependicies, because both the copy count and the pool search
        // depend on it.
        mIsMultiplayer = DRAVATROSingletone<GameScenario>.Instance.ModeType == GameScenario.EModeType.eMULTIPLAYER;

        mPlayerVehicle = aPlayerVehicle;
        mPlayerVehicleInterface = aPlayerVehicleInterface;
        mOpponontVehicleController = aOpponent;

        RetreiveDependicies();

        mInitiated = true;
        mCreatedRoadCount = 0;
    }

    public void ShiftVehicles(float distance)
    {
        // Moves only vehicles on the road along z; pooled vehicles keep their local origin under
        // PoolObjects.
        List<AIVehicle> lVs = new List<AIVehicle>(mAIVehcilesOnRoad.Values);

        for (int i = 0; i < lVs.Count; i++)
        {
            AIVehicle lAV = lVs[i];

            lAV.transform.position = lAV.transform.position + new Vector3(0, 0, distance);
        }
    }

    public void DeleteVehicles(Vector3 aRefereancePos, List<int> aLinesToDelete, int aForwardDistance, int aBackwardDistance)
    {
        List<AIVehicle> lVsToDelete = new List<AIVehicle>();
        foreach (AIVehicle lVeh in mAIVehcilesOnRoad.Values)
        {
            // Both bounds are strict, so a vehicle exactly at reference + forward or reference −
            // backward is kept.
            if (lVeh.transform.position.z < aRefereancePos.z + aForwardDistance)
                if (lVeh.transform.position.z > aRefereancePos.z - aBackwardDistance)
                    if (aLinesToDelete.Contains(lVeh.LineIndex))
                        lVsToDelete.Add(lVeh);
        }

        // Deletion happens after the scan because DeleteVehicle removes entries from the
        // dictionary being enumerated.
        foreach (AIVehicle lVeh in lVsToDelete)
            DeleteVehicle(lVeh);
    }

    public void OnRoadCreated(RoadInfo aInfo)
    {
        mCreatedRoadCount++;

        float lMinDistFront = PlaceDistance;
        float lMinDistBack = PlaceDistance / 2.5f;

        float lTrafficDensity = DRAVATROSingletone<GameScenario>.Instance.TrafficDensity;

        lTrafficDensity = lTrafficDensity / 2;

        // Example: density 3 on a 400-unit segment gives 1.5 × 2 = 3, an exact count; on 300 units
        // it gives 2.25.
        lTrafficDensity = lTrafficDensity * aInfo.Length / 200;

        // 2.25 produces 2 on the first fractional segment and 3 on the next, alternating through
        // mRemind.
        if (Mathf.Abs(lTrafficDensity % 1) > 0.00001f)
        {
            if (mRemind)
                mVehicleCreationCount = Mathf.CeilToInt(lTrafficDensity);
            else
                mVehicleCreationCount = Mathf.FloorToInt(lTrafficDensity);

            mRemind = !mRemind;
        }
        else
            mVehicleCreationCount = (int)lTrafficDensity;

        // The first two segments in single player use 50-unit margins and half the count rounded
        // up, so 3 becomes 2.
        if (!mIsMultiplayer && mCreatedRoadCount <= 2)
        {
            lMinDistFront = 50;
            lMinDistBack = 50;
            mVehicleCreationCount = Mathf.CeilToInt(mVehicleCreationCount / 2f);
        }

        float lDistance = 100;

        if (aInfo.transform.position.z > mPlayerVehicle.transform.position.z)
        {
            // Distance from the player to the segment's near end, assuming the road's pivot sits
            // at its middle; it is negative if the player is on the segment.
            lDistance = aInfo.transform.position.z - mPlayerVehicle.transform.position.z - aInfo.Length / 2;
        }
        else 
        {
            lDistance = mPlayerVehicle.transform.position.z - aInfo.transform.position.z - aInfo.Length / 2;
        }

        // Multiplayer quarters the front margin, for example 400 to 100; single player ignores the
        // first line only when the segment starts within 100 units.
        if (mIsMultiplayer)
        {
            lMinDistFront /= 4;
            CreateVehicle(aInfo, mVehicleCreationCount, false, lMinDistFront, lMinDistBack);
        }
        else  if (lDistance > 100)
        {
            CreateVehicle(aInfo, mVehicleCreationCount, false, lMinDistFront, lMinDistBack);
        }
        else
        {
            CreateVehicle(aInfo, mVehicleCreationCount, true, lMinDistFront, lMinDistBack);
        }
    }

    public void OnRoadWillDelete(RoadInfo aInfo)
    {
        // Drops both major-line ID maps of a segment that is about to be removed; the vehicles
        // themselves are left untouched.
        aInfo.mVehiclesOnThisByID[0].Clear();
        aInfo.mVehiclesOnThisByID[1].Clear();
    }

    public void CreateVehicle(RoadInfo aInfo, int aCount, bool ignoreFirstLine, int lineType = 0, float advanceDeltaTime = 0)
    {
        // Public entry point; uses PlaceDistance ahead and PlaceDistance / 2.5 behind, as in the
        // default OnRoadCreated case.
        CreateVehicle(aInfo, aCount, ignoreFirstLine, PlaceDistance, PlaceDistance / 2.5f, lineType, advanceDeltaTime);
    }

    private void CreateVehicle(RoadInfo aInfo, int aCount, bool ignoreFirstLine, float minPlaceDistanceToPlayerVehicleFront, float minPlaceDistanceToPlayerVehicleBack, int lineType = 0, float advanceDeltaTime = 0)
    {
        Vector3[] lPosition = aInfo.GetVehicleCreationPosition(ignoreFirstLine, lineType);
        Vector3 lRayOffset = new Vector3(0, 6, 0);
        float lDistance = 20;

        // j walks the candidate positions and i counts placed vehicles, stopping at aCount or when
        // the positions run out.
        for (int i = 0, j = 0; j < lPosition.Length && i < aCount; j++)
        {
            if (lPosition[j].z > mPlayerVehicle.transform.position.z)
            {
                float lDist = (lPosition[j].z - mPlayerVehicle.transform.position.z);

                // In multiplayer, left-side positions ahead need eight times the front margin:
                // with margin 100 that is 800 units.
                if (mIsMultiplayer && lPosition[j].x < 0)
                {
                    if (lDist < minPlaceDistanceToPlayerVehicleFront * 8)
                        continue;
                }
                else
                    if (lDist < minPlaceDistanceToPlayerVehicleFront)
                        continue;
            }
            else
            {
                float lDist = (mPlayerVehicle.transform.position.z - lPosition[j].z);

                if (lDist < minPlaceDistanceToPlayerVehicleBack)
                    continue;
            }

            // In multiplayer, right-side positions past 65% of the race distance count toward the
            // target without spawning anything.
            if (mIsMultiplayer && lPosition[j].z > Config.Game.Multiplayer.RaceDistance * 65 / 100 && lPosition[j].x > 0)
            {
                i++;
                continue;
            }

            // In two-way traffic, left-side positions behind the player are dropped and the target
            // shrinks by one.
            if (DRAVATROSingletone<GameScenario>.Instance.WayType == GameScenario.EWayType.eTWO_WAY && lPosition[j].x < 0)
            {
                if (lPosition[j].z < mPlayerVehicle.transform.position.z)
                {
                    aCount--;
                    continue;
                }
                else
                {
                    if (!mIsMultiplayer)
                    {
                        // In single player, every third left-side position ahead, where j % 3 ==
                        // 0, is also dropped and lowers the target.
                        int lPosInThree = (j % 3);

                        if (lPosInThree == 0)
                        {
                            aCount--;
                            continue;
                        }
                    }
                }
            }



            // The vehicle is only peeked here; it stays pooled if the overlap test below rejects
            // the spot.
            AIVehicle lAvp = PeekFromPool();
            if (lAvp == null)
                continue;

            // Samples points 3 units apart over four times the vehicle length: with mLength 4.5
            // that gives 6 points at offsets 4.5, 1.5, −1.5 … −10.5. Any downward ray from 6 units
            // above that hits an AI vehicle within 20 units rejects the position.
            float lLength = lAvp.mLength * 4;
            float lDeltaLength = 3;
            int lCount = (int)(lLength / lDeltaLength);
            bool lFound = false;

            if (!mIsMultiplayer)
                for (int l = 0; l < lCount; l++)
                {
                    Vector3 lPos = lAvp.transform.TransformPoint(new Vector3(0, 0, -l * lDeltaLength + lAvp.mLength));
                    Ray lRay = new Ray(lPosition[j] + lRayOffset + lPos, new Vector3(0, -1, 0));
                    RaycastHit lRh = new RaycastHit();
                    if (Physics.Raycast(lRay, out lRh, lDistance, Config.Layers.AIVehicleLayerMask))
                    {
                        lFound = true;
                        break;
                    }
                }

            if (lFound)
                continue;

            // Removes the peeked vehicle by ID, so the same instance is the one placed.
            PopFromPool(lAvp.ID);

            if (lPosition[j].x < Config.Game.Lines[1])
            {
                lAvp.LineIndex = 0;
                lAvp.mMajorLineIndex = 0;
            }
            else if (lPosition[j].x < Config.Game.Lines[2])
            {
                lAvp.LineIndex = 1;
                lAvp.mMajorLineIndex = 0;
            }
            else if (lPosition[j].x < Config.Game.Lines[3])
            {
                lAvp.LineIndex = 2;
                lAvp.mMajorLineIndex = 1;
            }
            else
            {
                lAvp.LineIndex = 3;
                lAvp.mMajorLineIndex = 1;
            }

            // Records the vehicle on the road segment's map for its major line, skipping IDs that
            // are already listed.
            if (!aInfo.mVehiclesOnThisByID[lAvp.mMajorLineIndex].ContainsKey(lAvp.ID))
                aInfo.mVehiclesOnThisByID[lAvp.mMajorLineIndex].Add(lAvp.ID, lAvp.ID);
            lAvp.mCurrentRoad = aInfo;

            // Left-side vehicles on two-way roads face the opposite direction and are flagged as
            // inverse.
            if (DRAVATROSingletone<GameScenario>.Instance.WayType == GameScenario.EWayType.eTWO_WAY && lPosition[j].x < 0)
            {   
                lAvp.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
                lAvp.IsInverse = true;
            }
            else 
            {
                lAvp.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
                lAvp.IsInverse = false;
            }
                       
            // Dictionary.Add throws if this ID is already on the road.
            mAIVehcilesOnRoad.Add(lAvp.ID, lAvp);

            // Setting the parent after the position keeps the world position, since Unity's parent
            // setter preserves it.
            lAvp.gameObject.transform.position = lPosition[j];
            lAvp.gameObject.transform.parent = AliveObjects;
            lAvp.gameObject.SetActive(true);

            // Lets the caller pre-simulate the vehicle by advanceDeltaTime; the default is 0.
            lAvp.Advance(advanceDeltaTime);

            i++;
        }
    }

    public void DeleteVehicle(AIVehicle aAIVehicle)
    {
        // Removing an ID that is not present is a no-op for Dictionary.Remove; the vehicle still
        // goes through PushToPool.
        mAIVehcilesOnRoad.Remove(aAIVehicle.ID);
        PushToPool(aAIVehicle);
    }

    private void PushToPool(AIVehicle aAIVehicle)
    {
        // Null vehicles and IDs already in the pool are only logged; valid ones are reset to the
        // pool origin and deactivated.
        if (aAIVehicle != null && !mAIVehcilesInPool.ContainsKey(aAIVehicle.ID))
        {
            mAIVehcilesInPool.Add(aAIVehicle.ID, aAIVehicle);
            aAIVehicle.gameObject.transform.parent = PoolObjects;
            aAIVehicle.gameObject.transform.localPosition = Vector3.zero;
            aAIVehicle.gameObject.transform.localRotation = Quaternion.identity;
            aAIVehicle.gameObject.SetActive(false);
        }
        else
            LogError("Error PushToPool");
    }

    /// <summary>
    /// Combines a random peek with removal; returns null when the pool is empty.
    /// </summary>
    private AIVehicle PopFromPool()
    {
        AIVehicle lRes = PeekFromPool();

        if (lRes != null)
            PopFromPool(lRes.ID);

        return lRes;
    }

    private AIVehicle PopFromPool(int index)
    {
        AIVehicle lAIVehicle = null;

        // Negative IDs return null without touching the pool.
        if (index >= 0)
        {
            lAIVehicle = mAIVehcilesInPool[index];
            mAIVehcilesInPool.Remove(index);

            lAIVehicle.gameObject.SetActive(true);
        }

        return lAIVehicle;
    }

    private AIVehicle PeekFromPool()
    {
        AIVehicle lRes = null;

        // Multiplayer picks a start ID from ObviousRandomVehicleID.Range and probes upward with
        // wraparound when that ID is not pooled.
        if (mIsMultiplayer)
        {
            int lCandidateID = ObviousRandomVehicleID.Range(0, mNumOfVehicles);

            if (mAIVehcilesInPool.ContainsKey(lCandidateID))
                lRes = mAIVehcilesInPool[lCandidateID];
            else
            {
                // Probes up to mNumOfVehicles + 1 IDs, so an empty pool ends with null.
                int lAllChecks = mNumOfVehicles;

                do
                {
                    lCandidateID++;
                    lAllChecks--;
                    lCandidateID %= mNumOfVehicles;

                    if (mAIVehcilesInPool.ContainsKey(lCandidateID))
                        lRes = mAIVehcilesInPool[lCandidateID];
                }
                while (lRes == null && lAllChecks >= 0);
            }
        }
        else
        {
            // Single player draws uniformly from the keys currently in the pool.
            List<int> lKeys = new List<int>(mAIVehcilesInPool.Keys);

            if (lKeys.Count > 0)
            {
                int lIndex = UnityEngine.Random.Range(0, lKeys.Count);

                lRes = mAIVehcilesInPool[lKeys[lIndex]];
            }
        }

        return lRes;
    }

    private void LogError(object aError)
    {
        // Failures are written through Debug.Log, not at error level.
        UnityEngine.Debug.Log(aError);
    }

    /// <summary>
    /// Registered AI colliders return their speed; any other collider on the player vehicle layer
    /// returns the player's speed in m/s; everything else returns 0.
    /// </summary>
    public static float GetVehicleSpeedByCollider(UnityEngine.Collider collider)
    {
        if (AIVehiclesByColliders.ContainsKey(collider))
        {
            AIVehicle lAI = AIVehiclesByColliders[collider];

            if (lAI != null)
                return lAI.CurrentSpeed;
        }

        if (collider.gameObject.layer == Config.Layers.PlayerVehicleLayer)
            return mPlayerVehicleInterface.GetSpeedMs();

        return 0;
    }

    /// <summary>
    /// Only AI colliders have a velocity here; the player and unknown colliders return zero.
    /// </summary>
    public static Vector3 GetVehicleVelocityByCollider(UnityEngine.Collider collider)
    {
        if (AIVehiclesByColliders.ContainsKey(collider))
        {
            AIVehicle lAI = AIVehiclesByColliders[collider];

            if (lAI != null)
                return lAI.CurrentVelocity;
        }

        return Vector3.zero;
    }

    /// <summary>
    /// Returns null for colliders not in the map.
    /// </summary>
    public static AIVehicle GetAIVehicleByCollider(UnityEngine.Collider collider)
    {
        AIVehicle lAI = null;

        if (AIVehiclesByColliders.ContainsKey(collider))
            lAI = AIVehiclesByColliders[collider];

        return lAI;
    }

    /// <summary>
    /// Translate is relative, so each call moves the overtake triggers a further length along their
    /// local z; pooled and on-road vehicles are both moved.
    /// </summary>
    public void SetAIVehicleOvertakeColliderPositions(float length)
    {
        foreach (AIVehicle lVeh in mAIVehcilesInPool.Values)
        {
            lVeh.FrontOvertakeColliderTransform.transform.Translate(new Vector3(0, 0, length), Space.Self);
            lVeh.BackOvertakeColliderTransform.transform.Translate(new Vector3(0, 0, -length), Space.Self);
        }

        foreach (AIVehicle lVeh in mAIVehcilesOnRoad.Values)
        {
            lVeh.FrontOvertakeColliderTransform.transform.Translate(new Vector3(0, 0, length), Space.Self);
            lVeh.BackOvertakeColliderTransform.transform.Translate(new Vector3(0, 0, -length), Space.Self);
        }
    }
}
