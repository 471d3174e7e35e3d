using UnityEngine;

/// <summary>
/// One step of a drag on the screen: where it is (0..1 of the screen) and how far it moved.
/// </summary>
public class DragInfo
{
	public Vector2 Position;
	public Vector2 Delta;
	public int FingerCount;
	public int FingerIndex;
	public bool IsMouse;

	public DragInfo(Vector2 aPosition, Vector2 aDelta, int aFingerCount, int aFingerIndex, bool aIsMouse)
	{
		Position = aPosition;
		Delta = aDelta;
		FingerCount = aFingerCount;
		FingerIndex = aFingerIndex;
		IsMouse = aIsMouse;
	}
}
