/*
 * Applies a vehicle's saved ride height, front and rear camber, and plate text to scene transforms
 * and labels. Awake records the ride-height transform's starting local position. Load then passes
 * the VehicleInfo values through the property setters, so Awake must run first. Otherwise the
 * height is offset from a zero position. Each setter does nothing when its transforms are
 * unassigned.
 */
using UnityEngine;

public class ReflectionVehicleSetup : MonoBehaviour {

    public Transform RideHeightAdjustPosition;
    
    public Transform FLCamberTransform;
    public Transform FRCamberTransform;

    public Transform RLCamberTransform;
    public Transform RRCamberTransform;
    

    public UILabel[] Plates;

    int mRideHeightAdjusment = 0;
    float mFrontCamberAdjustment = 0f;
    float mRearCamberAdjustment = 0f;
    
   
    /// <summary>
    /// Keeps a reference to the info and routes each value through its setter, so the transforms
    /// change as well as the backing fields.
    /// </summary>
    public void Load(PlayerData.VehicleInfo aVehicleInfo)
    {
        mVehicleInfo = aVehicleInfo;

        RideHeightAdjusment = aVehicleInfo.RideHeight;
        FrontCamberAdjustment = aVehicleInfo.FrontCamber;
        RearCamberAdjustment = aVehicleInfo.RearCamber;
        Plate = aVehicleInfo.Plate;
        
    }

    PlayerData.VehicleInfo mVehicleInfo;


    Vector3 mInitialRideHeight;
    void Awake()
    {
        if (RideHeightAdjustPosition != null)
            mInitialRideHeight = RideHeightAdjustPosition.transform.localPosition;
        

    }

    public int RideHeightAdjusment
    {
        get { return mRideHeightAdjusment; }
        set
        {
            if (RideHeightAdjustPosition != null)
            {
                mRideHeightAdjusment = value;
                // Ride height is in thousandths of a unit and lowers the body. For example, 50
                // moves it 0.05 below the position recorded in Awake.
                RideHeightAdjustPosition.transform.localPosition = mInitialRideHeight + new Vector3(0, -mRideHeightAdjusment * 0.001f, 0);
            }
        }
    }

    public float FrontCamberAdjustment
    {
        get
        {
            // Returns 0 when the right transform is missing, even if a value was stored.
            if (FRCamberTransform != null)
            {

            return mFrontCamberAdjustment;
            }
            else
            return 0;
        }
        set
        {

            // Both wheels must be assigned. If either is missing, the stored value is left
            // unchanged.
            if (FLCamberTransform != null && FRCamberTransform != null)
            {
                 mFrontCamberAdjustment =value;
                // Left and right are mirrored: opposite z tilt and opposite x shift of value times
                // 0.003. For example, 2 gives a shift of ±0.006. Whole local vectors are assigned,
                // so earlier offsets are replaced.
                FLCamberTransform.localEulerAngles = new Vector3(0, 0, -value);
                FLCamberTransform.localPosition = new Vector3(-value * 0.003f, 0, 0);
                FRCamberTransform.localEulerAngles = new Vector3(0, 0, value);
                FRCamberTransform.localPosition = new Vector3(value * 0.003f, 0, 0);
            }
        }
    }

    public float RearCamberAdjustment
    {
        get
        {
            if (RRCamberTransform != null)
                return mRearCamberAdjustment;
            else
                return 0;
           
        }
        set
        {

            if (RLCamberTransform != null && RRCamberTransform != null)
            {
                mRearCamberAdjustment = value;
                RLCamberTransform.localEulerAngles = new Vector3(0, 0, -value);
                RLCamberTransform.localPosition = new Vector3(-value * 0.003f, 0, 0);
                RRCamberTransform.localEulerAngles = new Vector3(0, 0, value);
                RRCamberTransform.localPosition = new Vector3(value * 0.003f, 0, 0);
            }
        }
    }

    public string Plate
    {
        get
        {
            // Reads only the first label, so at least one label must be assigned.
            return Plates[0].text;
        }
        set
        {

            // Every label gets the same text.
            foreach (var plate in Plates)
            {
                plate.text = value;
            }

        }
    }
}
