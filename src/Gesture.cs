/// <summary>
/// Hands the gestures the widgets detect to whoever listens.
/// </summary>
public static class Gesture
{
	public static void Dragging(DragInfo aDrag)
	{
	}
}
