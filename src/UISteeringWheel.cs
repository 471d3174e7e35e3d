/*
 * Turns drags on a widget into a steering value. The drag's motion around the widget's centre
 * rotates a wheel sprite within ±MaxAngle, and after release the wheel eases back to zero at
 * CenterSpeed degrees per second. Every frame, Update sends -mAngle / MaxAngle, a value in [-1,
 * 1], to the IOManager steering input.
 */
using UnityEngine;

public class UISteeringWheel : MonoBehaviour
{
    public UISprite SteeeringWheel;
    public UIWidget ColliderWidget;
    public float MaxAngle = 90.0f;
    public float CenterSpeed = 300.0f;
    private float mAngle = 0.0f; 
    private float mRotationSpeed = 0.0f;
    private bool mSteerWheelReleased = false;
    private float mTargetAngle = 0.0f;
    private float mOldRotationSpeed = 0.0f;
    private float mSensitivity = 0.5f;

    void Start()
    {
        // Player sensitivity s maps to 0.7s + 0.07, clamped to [0.1, 0.9]; s = 1 gives 0.77.
        mSensitivity = Mathf.Clamp(0.7f * DRAVATROSingletone<PlayerData>.Instance.ControllerSensitivity + 0.07f, 0.1f, 0.9f);
    }


    public void Reset(){
        mSteerWheelReleased = true;
        mAngle = 0.0f;
        mTargetAngle = 0.0f;
        UpdateSteeringWheelAngle();
        DRAVATROSingleManager<IOManager>.Instance.SetSteer(-mAngle / MaxAngle);
    }


    void Update()
    {
        if (mSteerWheelReleased)
        {
            mTargetAngle = 0.0f;
            mAngle = Mathf.MoveTowards(mAngle, mTargetAngle, Time.deltaTime * CenterSpeed);
            UpdateSteeringWheelAngle();
        }

        DRAVATROSingleManager<IOManager>.Instance.SetSteer(-mAngle / MaxAngle);
    }

    private void UpdateSteeringWheelAngle()
    {
        SteeeringWheel.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, mAngle);
    }
    
    void OnDrag(Vector2 delta)
    {
        delta *= mSensitivity;

        mSteerWheelReleased = false;    

        Vector2 currentDrag = UICamera.lastEventPosition;

        // Pointer pixels become viewport coordinates, then a world point, then a point local to
        // the collider widget, so the angle is measured around the widget's own centre.
        currentDrag.x = Mathf.Clamp01(currentDrag.x / Screen.width);
        currentDrag.y = Mathf.Clamp01(currentDrag.y / Screen.height);
        Vector3 globalDrag = UICamera.currentCamera.ViewportToWorldPoint(currentDrag);
        Vector3 localPosition = ColliderWidget.transform.InverseTransformPoint(globalDrag);
        float angle = Mathf.Atan2(localPosition.y, localPosition.x);

        // Only the part of the drag tangent to the circle turns the wheel: with the pointer right
        // of centre (angle 0), an upward drag of 10 scaled by 0.5 gives 250 degrees per second.
        mRotationSpeed = (-Mathf.Sin(angle) * delta.x + Mathf.Cos(angle) * delta.y) * 50.0f;             
        mRotationSpeed = Mathf.Clamp(mRotationSpeed, -300.0f, 300.0f);
        mOldRotationSpeed = mRotationSpeed;
        mAngle += mRotationSpeed * Time.deltaTime;
        mAngle = Mathf.Clamp(mAngle, -MaxAngle, MaxAngle);
        UpdateSteeringWheelAngle();
    }

    void OnPress(bool pressed)
    {
        if (pressed)
        {
            mSteerWheelReleased = false;
        }
        else
        {
            mSteerWheelReleased = true;
        }
    }
}
