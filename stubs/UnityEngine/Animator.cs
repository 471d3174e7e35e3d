// Part of the stand-in for the Unity engine: an animator that keeps the IK targets it is given and moves no bones.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		private readonly Dictionary<AvatarIKGoal, Vector3> mIKPositions = new Dictionary<AvatarIKGoal, Vector3>();
		private readonly Dictionary<AvatarIKGoal, float> mIKPositionWeights = new Dictionary<AvatarIKGoal, float>();
		private readonly Dictionary<AvatarIKGoal, Quaternion> mIKRotations = new Dictionary<AvatarIKGoal, Quaternion>();
		private readonly Dictionary<AvatarIKGoal, float> mIKRotationWeights = new Dictionary<AvatarIKGoal, float>();
		private readonly Dictionary<AvatarIKHint, Vector3> mIKHintPositions = new Dictionary<AvatarIKHint, Vector3>();
		private readonly Dictionary<AvatarIKHint, float> mIKHintPositionWeights = new Dictionary<AvatarIKHint, float>();

		/// <summary>
		/// These setters are accepted at any time here; Unity applies IK settings only during its
		/// IK pass, OnAnimatorIK, and warns when they are set elsewhere.
		/// </summary>
		public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition)
		{
			mIKPositions[goal] = goalPosition;
		}

		public void SetIKPositionWeight(AvatarIKGoal goal, float value)
		{
			mIKPositionWeights[goal] = Mathf.Clamp01(value);
		}

		public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation)
		{
			mIKRotations[goal] = goalRotation;
		}

		public void SetIKRotationWeight(AvatarIKGoal goal, float value)
		{
			mIKRotationWeights[goal] = Mathf.Clamp01(value);
		}

		public void SetIKHintPosition(AvatarIKHint hint, Vector3 hintPosition)
		{
			mIKHintPositions[hint] = hintPosition;
		}

		public void SetIKHintPositionWeight(AvatarIKHint hint, float value)
		{
			mIKHintPositionWeights[hint] = Mathf.Clamp01(value);
		}
	}
}
