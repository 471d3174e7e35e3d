/*
 * After all Update calls each frame, holds this object at a fixed camera offset, unrotated.
 */
using UnityEngine;

public class SunLensFlareMotion : MonoBehaviour
{
	public Transform PlayCamera;
	public Vector3 Offset;

	void LateUpdate()
	{
        transform.position = PlayCamera.position + Offset;
		transform.rotation = Quaternion.identity;
	}
}
