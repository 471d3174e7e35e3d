// Part of the stand-in for the NGUI widget library: the camera that sends touch events; holds where the last one happened.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	// Screen position in pixels of the last touch event.
	public static Vector2 lastEventPosition;
	public static Camera currentCamera;

	void Awake()
	{
		currentCamera = GetComponent<Camera>();
	}
}
