/*
 * Drives the character's hand IK for driving: the left hand stays on the steering anchor, and the
 * right hand follows rightHandFollow, which is moved between the steering, gear and handbrake
 * anchors. ShiftGear and Handbrake are the entry points. Each stops any running move, then starts
 * one of three coroutines that reparent rightHandFollow to an anchor, glide it onto that anchor
 * and update mRightHandState. After a gear shift, a DelayedInvoke sends the hand back to the
 * wheel. OnAnimatorIK reads rightHandFollow every IK pass, and OnDisable and OnDestroy put the
 * hand back on the wheel.
 */
using System.Collections;
using UnityEngine;

public class HandsAnimator : MonoBehaviour
{
    /// <summary>
    /// Tracks where the right hand is or is heading. ShiftGear, Handbrake and IsHandOn* branch on
    /// it, and only the coroutines and the disable/destroy resets change it.
    /// </summary>
    private RightHandState mRightHandState;

    private Animator mAnimator;
    public Transform leftHandSteer;
    public Transform rightHandSteer;
    public Transform rightHandGear;
    public Transform rightHandHandbrake;
    /// <summary>
    /// Moving proxy for the right hand. Its parent is whichever anchor it is attached to, and the
    /// IK goal copies its world pose.
    /// </summary>
    public Transform rightHandFollow;
    public Transform leftElbow;
    public Transform rightElbow;
    float mIkWeightLeft = 1;
    float mIkWeightRight = 1;
    int mCurrentGear;
    /// <summary>
    /// Pending return to the wheel after a gear shift. It is kept so later calls, OnDisable and
    /// OnDestroy can Cancel it before it fires.
    /// </summary>
    DelayedInvoke mGoToSteeringAfterShiftGearDelay;

    // hand times
    float mHandSpeed = 2.2f;

    public enum RightHandState
    {
        ON_STEERING, GOING_TO_GEAR, ON_GEAR, GOING_TO_STEER, ON_HANDBRAKE, GOING_TO_HANDBRAKE
    }

    public void ShiftGear(int gear, System.Action onReadyToShift)
    {
        if (gameObject.activeSelf)
        {
            mCurrentGear = gear;
            // Starting the move to the gear while it is already going there would restart the
            // glide. In the GOING_TO_GEAR state the call only records the gear and does not invoke
            // onReadyToShift.
            if (mRightHandState != RightHandState.ON_GEAR && mRightHandState != RightHandState.GOING_TO_GEAR)
            {
                StopAllCoroutines();
                if (mGoToSteeringAfterShiftGearDelay != null)
                    mGoToSteeringAfterShiftGearDelay.Cancel();
                StartCoroutine(GoToGear(mHandSpeed, delegate
                {
                    // onReadyToShift runs only once the hand has reached the gear, and the return
                    // to the wheel is scheduled 0.5 after that.
                    if (onReadyToShift != null) onReadyToShift();
                    float time = 0.5f;
                    // back to steering
                    mGoToSteeringAfterShiftGearDelay = new DelayedInvoke(this, time, delegate
                    {
                        StartCoroutine(GoToSteer(mHandSpeed));
                    });

                }));
            }
            else if (mRightHandState == RightHandState.ON_GEAR)
            {
                // The hand is already on the gear, so the shift is confirmed at once. Replacing
                // the pending DelayedInvoke restarts the wait before returning, which keeps the
                // hand on the gear during quick successive shifts.
                StopAllCoroutines();
                if (mGoToSteeringAfterShiftGearDelay != null)
                    mGoToSteeringAfterShiftGearDelay.Cancel();
                if (onReadyToShift != null) onReadyToShift();
                float time = 0.5f;
                // back to steering
                mGoToSteeringAfterShiftGearDelay = new DelayedInvoke(this, time, delegate
                {
                    StartCoroutine(GoToSteer(mHandSpeed));
                });
            }
        }
    }

    public bool IsHandOnGear()
    {
        if (gameObject.activeSelf)
            return mRightHandState == RightHandState.ON_GEAR;
        // When the GameObject is inactive no hand move can run, so it reports true whatever the
        // state.
        return true;
    }

    public bool IsHandOnHandbrake()
    {
        if (gameObject.activeSelf)
            return mRightHandState == RightHandState.ON_HANDBRAKE;
        return true;
    }

    void OnDisable()
    {
        StopAllCoroutines();
        if (mGoToSteeringAfterShiftGearDelay != null)
            mGoToSteeringAfterShiftGearDelay.Cancel();
        // Resetting here means that, when the object is re-enabled, the hand starts on the wheel
        // with no half-finished move or stale state.
        rightHandFollow.parent = rightHandSteer;
        rightHandFollow.localRotation = Quaternion.identity;
        rightHandFollow.localPosition = Vector3.zero;
        mRightHandState = RightHandState.ON_STEERING;
    }

    void OnDestroy()
    {
        StopAllCoroutines();
        if (mGoToSteeringAfterShiftGearDelay != null)
            mGoToSteeringAfterShiftGearDelay.Cancel();
        rightHandFollow.parent = rightHandSteer;
        rightHandFollow.localRotation = Quaternion.identity;
        rightHandFollow.localPosition = Vector3.zero;
        mRightHandState = RightHandState.ON_STEERING;
    }

    public void Handbrake(bool brake, System.Action onHandbrake)
    {
        if (gameObject.activeSelf)
        {
            if (brake)
            {
                if (mRightHandState != RightHandState.ON_HANDBRAKE && mRightHandState != RightHandState.GOING_TO_HANDBRAKE)
                {
                    StopAllCoroutines();
                    if (mGoToSteeringAfterShiftGearDelay != null)
                        mGoToSteeringAfterShiftGearDelay.Cancel();
                    // The hand moves to the handbrake at 1.5 times the normal speed (3.3).
                    StartCoroutine(GoToHandbrake(mHandSpeed * 1.5f,delegate
                    {
                        if (onHandbrake != null) onHandbrake();
                    })); ;
                }
            }
            else
            {
                // Releasing acts only when the hand is on or heading to the handbrake. A release
                // while on the gear leaves the gear timer in charge of returning.
                if (mRightHandState == RightHandState.ON_HANDBRAKE || mRightHandState == RightHandState.GOING_TO_HANDBRAKE)
                {
                    StopAllCoroutines();
                    if (mGoToSteeringAfterShiftGearDelay != null)
                        mGoToSteeringAfterShiftGearDelay.Cancel();
                    StartCoroutine(GoToSteer(mHandSpeed));
                }
            }
        }
    }

    public void SetSteer(float steer)
    {
    }

    IEnumerator GoToGear(float speed, System.Action onComplete = null)
    {
        // Assigning the parent keeps the world pose, so localPosition becomes the offset from the
        // new anchor. The loop then shrinks that offset to zero.
        rightHandFollow.parent = rightHandGear;
        mRightHandState = RightHandState.GOING_TO_GEAR;
        float t = 0;
        // Each frame slerps from the current pose with a growing t, so the approach speeds up.
        // Unity clamps t at 1, which makes the offset exactly zero, so the loop ends within about
        // 1/speed seconds.
        while ((rightHandFollow.localPosition - Vector3.zero).sqrMagnitude > 0.003f)
        {
            t += Time.deltaTime * speed;
            rightHandFollow.localRotation = Quaternion.Slerp(rightHandFollow.localRotation, Quaternion.identity, t);
            rightHandFollow.localPosition = Vector3.Slerp(rightHandFollow.localPosition, Vector3.zero, t);
            yield return null;
        }
        // Snaps the last small offset (at most about 0.055 units, the square root of 0.003) before
        // reporting arrival.
        rightHandFollow.localRotation = Quaternion.identity;
        rightHandFollow.localPosition = Vector3.zero;
        mRightHandState = RightHandState.ON_GEAR;
        // The callback runs only after the state is set, so code in onComplete already sees
        // ON_GEAR.
        if (onComplete != null) onComplete();
    }

    IEnumerator GoToSteer(float speed, System.Action onComplete = null)
    {
        rightHandFollow.parent = rightHandSteer;
        mRightHandState = RightHandState.GOING_TO_STEER;
        float t = 0;
        while ((rightHandFollow.localPosition - Vector3.zero).sqrMagnitude > 0.003f)
        {
            t += Time.deltaTime * speed;
            rightHandFollow.localRotation = Quaternion.Slerp(rightHandFollow.localRotation, Quaternion.identity, t);
            rightHandFollow.localPosition = Vector3.Slerp(rightHandFollow.localPosition, Vector3.zero, t);
            yield return null;
        }
        rightHandFollow.localRotation = Quaternion.identity;
        rightHandFollow.localPosition = Vector3.zero;
        mRightHandState = RightHandState.ON_STEERING;
        if (onComplete != null) onComplete();
    }

    IEnumerator GoToHandbrake( float speed, System.Action onComplete = null)
    {
        rightHandFollow.parent = rightHandHandbrake;
        mRightHandState = RightHandState.GOING_TO_HANDBRAKE;
        float t = 0;
        while ((rightHandFollow.localPosition - Vector3.zero).sqrMagnitude > 0.003f)
        {
            t += Time.deltaTime * speed;
            rightHandFollow.localRotation = Quaternion.Slerp(rightHandFollow.localRotation, Quaternion.identity, t);
            rightHandFollow.localPosition = Vector3.Slerp(rightHandFollow.localPosition, Vector3.zero, t);
            yield return null;
        }
        rightHandFollow.localRotation = Quaternion.identity;
        rightHandFollow.localPosition = Vector3.zero;
        mRightHandState = RightHandState.ON_HANDBRAKE;
        if (onComplete != null) onComplete();
    }

    private void Start()
    {
        // OnAnimatorIK depends on this cached Animator, which requires an Animator on the same
        // GameObject.
        mAnimator = GetComponent<Animator>();
    }

    void OnAnimatorIK()
    {
        // Both weights stay at 1, so the elbow hints and the hand goals fully override the
        // animated pose.
        mAnimator.SetIKHintPositionWeight(AvatarIKHint.LeftElbow, mIkWeightLeft);
        mAnimator.SetIKHintPositionWeight(AvatarIKHint.RightElbow, mIkWeightRight);
        mAnimator.SetIKHintPosition(AvatarIKHint.LeftElbow, leftElbow.position);
        mAnimator.SetIKHintPosition(AvatarIKHint.RightElbow, rightElbow.position);
        mAnimator.SetIKPositionWeight(AvatarIKGoal.LeftHand, mIkWeightLeft);
        mAnimator.SetIKPositionWeight(AvatarIKGoal.RightHand, mIkWeightRight);
        mAnimator.SetIKPosition(AvatarIKGoal.LeftHand, leftHandSteer.position);
        mAnimator.SetIKPosition(AvatarIKGoal.RightHand, rightHandFollow.position);
        mAnimator.SetIKRotationWeight(AvatarIKGoal.LeftHand, mIkWeightLeft);
        mAnimator.SetIKRotationWeight(AvatarIKGoal.RightHand, mIkWeightRight);
        mAnimator.SetIKRotation(AvatarIKGoal.LeftHand, leftHandSteer.rotation);
        mAnimator.SetIKRotation(AvatarIKGoal.RightHand, rightHandFollow.rotation);
    }
}
