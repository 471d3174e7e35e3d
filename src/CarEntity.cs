/*
 * Holds a car's motion values (speed, local velocity and local acceleration) in public fields, and
 * passes requests for its transform and rotation points to one of two controller components on the
 * same GameObject, chosen by IsLocal. Each controller is found with GetComponent and cached the
 * first time Start, the IsLocal setter or its own getter runs. The Transform properties read only
 * the cached fields, so one of those must run first.
 */
using UnityEngine;
public class CarEntity : MonoBehaviour {
    public float SignedSpeed;
    public float Speed;
    public Vector3 LocalVelocity;
    public Vector3 LocalAcceleration;
    private PlayerVehicleController mPlayerVehicle;
    private OpponentVehicleController mOpponentVehicle;
    /// <summary>
    /// Defaults to true, so until IsLocal is assigned, the Transform properties read from the
    /// player controller.
    /// </summary>
    private bool mIsLocal = true;
    public bool IsLocal {
        get { return mIsLocal; }
        // Setting the value also fills any empty controller cache, so the Transform properties
        // work right after assignment, even before Start.
        set {
            mIsLocal = value;
            if (mPlayerVehicle == null) {
                mPlayerVehicle = gameObject.GetComponent<PlayerVehicleController>();
            }
            if (mOpponentVehicle == null) {
                mOpponentVehicle = gameObject.GetComponent<OpponentVehicleController>();
            }
        }
    }
    public Transform MainTransform {
        get {
            // Does no lookup of its own and needs the chosen controller already cached.
            if (mIsLocal) {
                return mPlayerVehicle.transform;
            } else {
                return mOpponentVehicle.transform;
            }
        }
    }
    public Transform LateralRotationPoint {
        get {
            if (mIsLocal) {
                return mPlayerVehicle.LateralRotationPoint;
            } else {
                return mOpponentVehicle.LateralRotationPoint;
            }
        }
    }
    public Transform LongitudalRotationPoint {
        get {
            if (mIsLocal) {
                return mPlayerVehicle.LongitudalRotationPoint;
            } else {
                return mOpponentVehicle.LongitudalRotationPoint;
            }
        }
    }
    public Transform SteeringRotationPoint {
        get {
            if (mIsLocal) {
                return mPlayerVehicle.SteeringRotationPoint;
            } else {
                return mOpponentVehicle.SteeringRotationPoint;
            }
        }
    }
    /// <summary>
    /// Fills only the caches that are still empty.
    /// </summary>
    void Start () {
        if (mPlayerVehicle == null) {
            mPlayerVehicle = gameObject.GetComponent<PlayerVehicleController>();
        }
        if (mOpponentVehicle == null) {
            mOpponentVehicle = gameObject.GetComponent<OpponentVehicleController>();
        }
    }
    /// <summary>
    /// These getters look up their component themselves when the cache is empty.
    /// </summary>
    public PlayerVehicleController PlayerVehicle {
        get {
            if (mPlayerVehicle == null) {
                mPlayerVehicle = gameObject.GetComponent<PlayerVehicleController>();
            }
            return mPlayerVehicle;
        }
    }
    public OpponentVehicleController OpponentVehicle {
        get {
            if (mOpponentVehicle == null) {
                mOpponentVehicle = gameObject.GetComponent<OpponentVehicleController>();
            }
            return mOpponentVehicle;
        }
    }
}
