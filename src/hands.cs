/*
 * Places the character's hands through IK. The left hand is pinned to a fixed target. The right
 * hand follows a stored pose, rightIkTargetRealPosition/Rotation, which Update blends each frame
 * toward the steering, gear or handbrake target chosen by posState. ShiftGear and Handbrake switch
 * posState and reset mSmooth to 0.4, which restarts a short blend. A DelayedInvoke returns the
 * hand to the steering target after a shift.
 */
using UnityEngine;

public class hands : MonoBehaviour
{
    private Animator anim;

    public Transform leftIkTarget;
    public Transform rightIkTarget;
    public Transform rightIkTargetGear;
    public Transform rightIkTargetHandbrake;
    float ikWeightLeft1 = 1;
    float ikWeightRight1 = 1;

    public Vector3 rightIkTargetRealPosition;
    public Quaternion rightIkTargetRealRotation;

    DelayedInvoke toNormalInvoke;

    bool useGearPos = false;

    float mSmooth;

    // 0 - normal,  1 - gear,   2 - handbrake
    public int posState = 0;
    int mCurrentGear;

    void Start()
    {
        anim = GetComponent<Animator>();

        // The stored pose starts on the gear target, so the first frames blend from there to the
        // steering target.
        rightIkTargetRealPosition = rightIkTargetGear.position;
        rightIkTargetRealRotation = rightIkTargetGear.rotation;
    }

    System.Collections.IEnumerator GearCoRoutine(Vector3 currentPos, Quaternion currentRot, Vector3 targetPos, Quaternion targetRot, float duration)
    {
        posState = 3;
        // The rate makes t reach 1 after duration seconds. Vector3.Slerp and Quaternion.Slerp
        // clamp any overshoot past 1.
        float rate = 1.0f / duration;
        float t = 0f;
        while (t < 1)
        {
            t += Time.deltaTime * rate;
            rightIkTargetRealRotation = Quaternion.Slerp(currentRot, targetRot, t);
            rightIkTargetRealPosition = Vector3.Slerp(currentPos, targetPos, t);
            yield return 0;
        }
        // Durations of 0.3 or more leave the hand on the gear, and shorter ones hand control back
        // to the steering branch.
        if (duration >= 0.3f)
            posState = 1;
        else
            posState = 0;
        yield return null;
    }

    public void ShiftGear(int gear)
    {
        if (gameObject.activeSelf)
        {
            // The blend is restarted only when the hand is not already on the gear, so repeated
            // shifts do not make it jump back to 0.4 smoothing.
            if(posState != 1)
            {
                mSmooth = 0.4f;
            }


            useGearPos = true;
            posState = 1;
            if (toNormalInvoke != null)
            {
                toNormalInvoke.Cancel();
            }
            // Each shift replaces the pending return, so the hand goes back to the wheel 1 after
            // the last shift.
            toNormalInvoke = new DelayedInvoke(this, 1, toNormal);
        }
    }

    public void Handbrake(float handBrake)
    {
        // Inputs above 0.1 count as pulled. A release changes state only if the hand is on the
        // handbrake, so it never interrupts a gear hold.
        if (handBrake > 0.1)
        {
            if (posState != 2)
            {
                mSmooth = 0.4f;
            }
            posState = 2;
        }
        else
        {
            if(posState == 2)
            {
                if (posState != 0)
                {
                    mSmooth = 0.4f;
                }
                posState = 0;
            }
        }
    }

    void toNormal()
    {
        useGearPos = false;
        posState = 0;
        mSmooth = 0.4f;
    }

    void OnDisable()
    {
        if (toNormalInvoke != null)
            toNormalInvoke.Cancel();
    }

    void OnDestroy()
    {
        if (toNormalInvoke != null)
            toNormalInvoke.Cancel();
    }

    public void SetSteer(float steer)
    {
    }

    void Update()
    {
        if (mSmooth < 1)
        {
            // The blend factor rises by 10 per second, so going from 0.4 to 1 takes about 0.06 s.
            // It can end slightly above 1, and Lerp clamps that.
            mSmooth += Time.deltaTime / 0.1f;
        }

        Vector3 extraPos = transform.root.GetComponent<Rigidbody>().velocity;
        // This lags the hand behind the vehicle's motion during a blend. For example, at 20 m/s,
        // dt 0.016 and mSmooth 0.5, the offset is 20 × 0.016 × 0.5 × 2 = 0.32 units, and it falls
        // to zero as mSmooth nears 1.
        extraPos = extraPos * Time.deltaTime * (1 - mSmooth) * 2f;
        if(mSmooth > 0.98)
        {
            extraPos = Vector3.zero;
        }

        if (posState == 0)
        {
            // Using mSmooth as the Lerp factor moves the hand part of the way each frame. Once
            // mSmooth reaches 1, the hand sits exactly on the target.
            rightIkTargetRealPosition = Vector3.Lerp(rightIkTargetRealPosition, rightIkTarget.position + extraPos, mSmooth);
            rightIkTargetRealRotation = Quaternion.Lerp(rightIkTargetRealRotation, rightIkTarget.rotation, mSmooth);
        }
        else if (posState == 1)
        {
            rightIkTargetRealPosition = Vector3.Lerp(rightIkTargetRealPosition, rightIkTargetGear.position + extraPos, mSmooth);
            rightIkTargetRealRotation = Quaternion.Lerp(rightIkTargetRealRotation, rightIkTargetGear.rotation, mSmooth);
        }
        else if (posState == 2)
        {
            rightIkTargetRealPosition = Vector3.Lerp(rightIkTargetRealPosition, rightIkTargetHandbrake.position + extraPos, mSmooth);
            rightIkTargetRealRotation = Quaternion.Lerp(rightIkTargetRealRotation, rightIkTargetHandbrake.rotation, mSmooth);
        }
    }

    void OnAnimatorIK()
    {
        anim.SetIKPositionWeight(AvatarIKGoal.LeftHand, ikWeightLeft1);
        anim.SetIKPositionWeight(AvatarIKGoal.RightHand, ikWeightRight1);
        anim.SetIKPosition(AvatarIKGoal.LeftHand, leftIkTarget.position);
        // The right hand uses the blended pose rather than a transform, so Update's smoothing
        // shows up in the IK.
        anim.SetIKPosition(AvatarIKGoal.RightHand, rightIkTargetRealPosition);
        anim.SetIKRotationWeight(AvatarIKGoal.LeftHand, ikWeightLeft1);
        anim.SetIKRotationWeight(AvatarIKGoal.RightHand, ikWeightRight1);
        anim.SetIKRotation(AvatarIKGoal.LeftHand, leftIkTarget.rotation);
        anim.SetIKRotation(AvatarIKGoal.RightHand, rightIkTargetRealRotation);
    }
}
