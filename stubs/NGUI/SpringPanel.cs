// Part of the stand-in for the NGUI widget library: springs a panel's local position to a target over the next frames.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	private Vector3 mTarget;
	private float mStrength = 10f;

	// Where the panel is springing to.
	public Vector3 target
	{
		get { return mTarget; }
	}

	public static SpringPanel Begin(GameObject aGameObject, Vector3 aPosition, float aStrength)
	{
		SpringPanel spring = aGameObject.GetComponent<SpringPanel>();
		if (spring == null)
		{
			spring = aGameObject.AddComponent<SpringPanel>();
		}

		spring.mTarget = aPosition;
		spring.mStrength = aStrength;
		spring.enabled = true;
		return spring;
	}

	void Update()
	{
		// Each frame closes the same share of the remaining distance for a given frame time, and the
		// last tenth of a pixel is snapped so the spring ends on the target.
		Vector3 position = Vector3.Lerp(transform.localPosition, mTarget, 1f - Mathf.Exp(-mStrength * Time.deltaTime));

		if ((position - mTarget).sqrMagnitude < 0.01f)
		{
			position = mTarget;
			enabled = false;
		}

		transform.localPosition = position;
	}
}
