// Part of the stand-in for the Unity engine: the limb ends an Animator's IK can place.
namespace UnityEngine
{
	public enum AvatarIKGoal
	{
		LeftFoot,
		RightFoot,
		LeftHand,
		RightHand
	}
}
