/*
 * Positions the attached camera every LateUpdate according to the current mode, using reference
 * transforms given to Init and per-mode offsets, FOV and shake from the CameraFollowData set
 * through SetCameraFollowData. SetCameraMode switches the mode and near clip plane. GameOver
 * starts a forward fly along z and schedules a delayed switch to Nothing followed by a callback.
 * After each frame's positioning, LateUpdate drags an audio listener object toward the camera
 * along z and places a lens flare at a time-of-day offset from it. LateUpdate reads the vehicle's
 * speed every frame, so Init must run before the first LateUpdate.
 */
using UnityEngine;
using System;

public class CameraController : MonoBehaviour
{
	public Transform LensFlare;
    public Vector3 LensFlareOffset;

    public Transform TopCamRefPos;
	public Transform DriverPos;
    public Transform HoodPos;
    public Transform BackPos;

    public Transform AudioListnerObject;
	
	/// <summary>
	/// SetCameraMode(int) casts straight to this enum, so the integer order matters: 0 is Nothing,
	/// 1 TrafficRacer, through 5 GameOver.
	/// </summary>
	public enum ECameraMode
	{
		Nothing,
		TrafficRacer,
		Outside,
		Inside,
        Hood,
        GameOver,
	}
	
	
	/// <summary>
	/// Used only by TrafficRacer mode: the camera sits Height above and Distance behind
	/// TopCamRefPos and is pitched down by Rotation degrees.
	/// </summary>
	public float Distance = 7.5f;
	public float Height = 9.0f;
	public float Rotation = 36;
	public float RotationDamping = 3.0f;
	
	/// <summary>
	/// Used only by Outside mode; BackRotation is the pitch in degrees, and RotationDamping smooths
	/// the yaw there.
	/// </summary>
	public float BackDistance = 10.0f;
	public float BackHeight = 10.0f;
	public float BackRotation = 3.0f;
	private DRAVATROSmoothDampAngle mDamperBackRotation = new DRAVATROSmoothDampAngle();
	
	private Camera mCamera;
	/// <summary>
	/// Captured in Awake and restored by TrafficRacer mode, which ignores the follow data's FOV.
	/// </summary>
	private float mOriginalFOV;
	private float mLastForwardPos;
	private bool mPaused;
	
	private ECameraMode mCameraMode;
		
    private float mGameOverFlyVelocity;
    private DelayedInvoke mGameOverFlyingDelayedInvoke;

    private IVehicleControlInterface mVehicle;
    private Vector3 mCameraGameOverStartPosition = new Vector3();
    private float mCameraGameOverFlyZPos;
	private bool mTransition = false;
	
	private CameraFollowData mCameraFollowData;
	
	/// <summary>
	/// Needs a Camera component on the same GameObject.
	/// </summary>
	void Awake()
	{
		mCamera = GetComponent<Camera>();
		mOriginalFOV = mCamera.fieldOfView;
	}
	
	/// <summary>
	/// The listener and the camera move by the same z amount, so the gap LateUpdate works from
	/// stays the same.
	/// </summary>
	public void Shift (float aDistance)
	{
		AudioListnerObject.position = AudioListnerObject.position + new Vector3(0, 0, aDistance);
		
		transform.position = transform.position + new Vector3(0, 0, aDistance);
	}
	
	public void Init(Transform aTopCamRefPos, Transform aDriverPos, Transform aHoodPos, Transform aBackPos, IVehicleControlInterface aVehicle)
	{
		TopCamRefPos = aTopCamRefPos;
		DriverPos = aDriverPos;
        HoodPos = aHoodPos;
        BackPos = aBackPos;
        mVehicle = aVehicle;

	    LensFlare.rotation = Quaternion.identity;
	}
	
    /// <summary>
    /// Records the current position as the fly start and zeroes the flown distance. A single
    /// DelayedInvoke is created once and reused for later calls.
    /// </summary>
    public void GameOver(float aFlyVelocity, float aDuration, Action aOnComplete)
    {
        mCameraGameOverStartPosition = transform.position;
        mCameraGameOverFlyZPos = 0;

        mGameOverFlyVelocity = aFlyVelocity;
        SetCameraMode(ECameraMode.GameOver);

	    if (mGameOverFlyingDelayedInvoke == null)
        {
            mGameOverFlyingDelayedInvoke = new DelayedInvoke();
	    }
        // When the delay ends, the mode becomes Nothing, so the camera stops moving but the
        // listener and flare updates still run; the callback runs after that.
        mGameOverFlyingDelayedInvoke.InvokeLater(this, aDuration,
            () => {
	                SetCameraMode(ECameraMode.Nothing);
	
	                if (aOnComplete != null)
	                {
	                    aOnComplete();
	                }
	            });
    }
	
	public void SetPausedState(bool paused)
	{
		mPaused = paused;
	}
	
	public void SetCameraMode(int mode) {
		SetCameraMode((ECameraMode)mode);
	}

	/// <summary>
	/// Any mode other than GameOver cancels a pending game over invoke, so an earlier GameOver
	/// cannot later reset the mode to Nothing.
	/// </summary>
	protected void SetCameraMode(ECameraMode aCameraMode)
    {
	    //Reset transition
	    mTransition = true;
	    mCameraMode = aCameraMode;

        //Cancel the invoke if we are switching back to front mode from game over mode
        if (mCameraMode != ECameraMode.GameOver && mGameOverFlyingDelayedInvoke != null)
        {
            mGameOverFlyingDelayedInvoke.Cancel();
	    }
	    
	    // The far views use 0.3; Inside, Hood, Nothing and GameOver get the closer 0.12.
	    if (mCameraMode == ECameraMode.TrafficRacer ||
	        mCameraMode == ECameraMode.Outside)
        {
        	mCamera.nearClipPlane = 0.3f;
        }
        else
        {
        	mCamera.nearClipPlane = 0.12f;
        }
	}
	
	// Update is called once per frame
	void LateUpdate()
	{
	    // In Nothing mode no branch runs and the transform is left as it is.
	    if (mCameraMode == ECameraMode.TrafficRacer) {
	        HandleTrafficRacerMode();
	    }
	    else if(mCameraMode == ECameraMode.Inside)
	    {
	        HandleInsideMode();
	    }
	    else if(mCameraMode == ECameraMode.Outside) {
	        HandleBackMode();
	    }

        else if(mCameraMode == ECameraMode.Hood)
	    {
	        HandleHoodMode();
	    }
        else if (mCameraMode == ECameraMode.GameOver)
        {
            HandleGameOverMode(Time.deltaTime);
	    }
	    
	    float diff = (transform.position.z - mLastForwardPos);
		float diffAudio = transform.position.z - AudioListnerObject.position.z;
		
		// The position-based diff above is replaced by the distance the vehicle covers this frame.
		// For example, at 30 m/s and 60 fps this is 0.5, which the clamp raises to 0.8.
		diff = mVehicle.GetSpeedMs () * Time.deltaTime;
		// The lower bound also keeps 0.4/(diff*diff) in the else branch finite: 0.8 gives a 0.625
		// step, 5 gives 0.016.
		diff = Mathf.Clamp(diff, 0.8f, 5);
		
		//Shift audio listener in front of the camera
		if (diffAudio > 0)
		{
			// A positive gap means the listener trails the camera; larger gaps close faster, e.g.
			// diff 0.8 and gap 4 give a step of 1.3.
			AudioListnerObject.position = Vector3.MoveTowards(AudioListnerObject.position, transform.position, diff + diffAudio/8.0f);
		}
		else
		{
			//Rewind audio to behing the camera, very slowly to hide the sound modulation
			AudioListnerObject.position = Vector3.MoveTowards(AudioListnerObject.position, transform.position + new Vector3 (0,0,diff), 0.4f/(diff*diff));
		}

		LensFlare.position = transform.position + DRAVATROSingleManager<TimeOfDayManager>.Instance.LensFlareOffset;
	}
	
    /// <summary>
    /// Uses the Inside FOV and CameraFar, but starts from HoodPos. The rotation eases toward
    /// DriverPos, not the hood, by a 7*dt fraction each frame.
    /// </summary>
    void HandleHoodMode()
	{
		Transform Target = HoodPos.transform;
        mCamera.fieldOfView = mCameraFollowData.Inside.CameraFOV;
    
	    transform.position = Target.position + Target.rotation*(new Vector3(0, 0, mCameraFollowData.Inside.CameraFar)) + mCameraFollowData.Shake;
	    transform.rotation = Quaternion.Slerp(transform.rotation, DriverPos.transform.rotation, Time.deltaTime * 7.0f);
	}

	void HandleInsideMode()
	{
	    Transform Target = DriverPos.transform;
        mCamera.fieldOfView = mCameraFollowData.Inside.CameraFOV;

        transform.position = Target.position + Target.rotation * (new Vector3(0, 0, mCameraFollowData.Inside.CameraFar)) + mCameraFollowData.Shake;
	    transform.rotation = Quaternion.Slerp(transform.rotation, DriverPos.transform.rotation, Time.deltaTime * 7.0f);
	}
	
	/// <summary>
	/// Only the yaw is damped; the strafe and far offsets are added on world x and z, not rotated
	/// with the car.
	/// </summary>
	void HandleBackMode()
	{
		// Calculate the current rotation angles
		var wantedRotationAngle = BackPos.transform.eulerAngles.y;
		var currentRotationAngle = transform.eulerAngles.y;

		// Damp the rotation around the y-axis
		currentRotationAngle = mDamperBackRotation.SmoothDampAngle( currentRotationAngle, wantedRotationAngle, RotationDamping, Mathf.Infinity, Time.deltaTime );
		
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		transform.position = BackPos.transform.position;
		transform.position -= currentRotation * Vector3.forward * BackDistance;
		
		// Set the height of the camera
		transform.position += Vector3.up * (BackHeight + mCameraFollowData.Back.CameraHeight) + new Vector3(mCameraFollowData.Back.CameraStrafe,0,mCameraFollowData.Back.CameraFar);
		
		transform.position += mCameraFollowData.Shake;
		
		transform.rotation = Quaternion.Euler (BackRotation+mCameraFollowData.Back.CameraTilt, currentRotationAngle, 0);
		
		mCamera.fieldOfView = mCameraFollowData.Back.CameraFOV;
	}
    
	public void SetCameraFollowData(CameraFollowData aCameraFollowData)
	{
		mCameraFollowData = aCameraFollowData;
	}

	/// <summary>
	/// x is pinned to 0 and y/z follow TopCamRefPos; e.g. with a reference y of 0, Height 9 and a
	/// follow height of 0, the camera sits at y 9.
	/// </summary>
	void HandleTrafficRacerMode()
	{
		//work directly with the global coordinates
		//position the camera on the top of the track
		transform.position = new Vector3(0, TopCamRefPos.transform.position.y + Height + mCameraFollowData.TFRacer.CameraHeight, TopCamRefPos.transform.position.z - Distance + mCameraFollowData.TFRacer.CameraFar);
		transform.position += mCameraFollowData.Shake;
		//set the rotation of the camera to match the segment in horizontal (to be parallel with the track)
		transform.rotation = TopCamRefPos.transform.rotation;
		//and apply the rotation for top view from the designers
		transform.rotation *= Quaternion.Euler(Rotation+mCameraFollowData.TFRacer.CameraTilt, 0, 0);

		mCamera.fieldOfView = mOriginalFOV;
	}

    /// <summary>
    /// The position is rebuilt from the start point each frame, so shake does not accumulate; e.g.
    /// velocity 10 for 0.5 s puts the camera 5 units ahead.
    /// </summary>
    void HandleGameOverMode(float dt)
    {
		mCameraGameOverFlyZPos += mGameOverFlyVelocity * dt;
        Vector3 cameraPosition = mCameraGameOverStartPosition + new Vector3(0, 0, mCameraGameOverFlyZPos);
        
        transform.position = cameraPosition + mCameraFollowData.Shake;
	}
}
