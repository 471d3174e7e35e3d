/// <summary>
/// Hands the gestures the widgets detect to whoever listens.
/// </summary>
public static class Gesture
{
	/// <summary>
	/// Raised with each step of a drag.
	/// </summary>
	public static event System.Action<DragInfo> OnDragging;

	public static void Dragging(DragInfo aDrag)
	{
		if (OnDragging != null)
		{
			OnDragging(aDrag);
		}
	}
}
