using UnityEngine;

/// <summary>
/// One step of a drag on the screen: where it is (0..1 of the screen) and how far it moved.
/// </summary>
public class DragInfo
{
	public DragInfo(Vector2 aPosition, Vector2 aDelta, int aFingerCount, int aFingerIndex, bool aIsMouse)
	{
	}
}
