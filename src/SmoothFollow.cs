/*
 * Keeps a camera behind and above a target after movement each frame. Its yaw eases toward the
 * target's yaw, while its height snaps to target height plus height, and then it looks at the
 * target.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10f;
	public float height = 5f;
	public float heightDamping = 2f;
	public float rotationDamping = 3f;

	void LateUpdate()
	{
		if (!target)
			return;		
				
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;		

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);		
		
		currentHeight = wantedHeight;		
		

		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		transform.position = target.position;
		// Offsets backward along the eased yaw only, so the target's pitch and roll never move the
		// camera.
		transform.position -= currentRotation * Vector3.forward * distance;		
		
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		
		transform.LookAt(target);
	}
}
