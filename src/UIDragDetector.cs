/*
 * Forwards each UI drag to Gesture.Dragging with a screen-fraction position.
 */
using UnityEngine;

public class UIDragDetector : MonoBehaviour{
	void OnDrag(Vector2 delta){
		var pos = UICamera.lastEventPosition;
		// Pointer pixels become a 0..1 fraction, clamped.
		pos.x = Mathf.Clamp01(pos.x / Screen.width);
		pos.y = Mathf.Clamp01(pos.y / Screen.height);
		var drag = new DragInfo(pos, delta, 1, 0, false);
		Gesture.Dragging(drag);
	}
}
