// Part of the stand-in for the Unity engine: the joints an Animator's IK bends toward.
namespace UnityEngine
{
	public enum AvatarIKHint
	{
		LeftKnee,
		RightKnee,
		LeftElbow,
		RightElbow
	}
}
