/*
 * Caches the WheelCollider on the same GameObject when Start runs, alongside a slip threshold
 * setting.
 */
using UnityEngine;

public class WheelSkidmarks : MonoBehaviour
{
	public GameObject vehicle;
	private WheelCollider mWheelCollider;
	
	public float startSlipValue = 5.0f;
	private int lastSkidmark = -1;
	
	void Start()
	{
		mWheelCollider = this.GetComponent<WheelCollider>();
	}
	
	void FixedUpdate()
	{
	}
}
