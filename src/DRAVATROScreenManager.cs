/*
 * Converts between orthographic world units, screen pixels and physical inches. GetDPI clamps
 * Screen.dpi to 230–320, so an unreported dpi of 0 still gives finite inch sizes.
 * CalcuateNeededOrthoGraphicSize chains GetInchesFromScreenSpace with the inch helpers.
 */
using UnityEngine;

public class DRAVATROScreenManager : DRAVATROSingletone<DRAVATROScreenManager>
{
	private float minDPI = 230f;
	private float maxDPI = 320f;
	private float minOrtho = 240f;
	private float maxOrtho = 400f;
	public DRAVATROScreenManager()
	{
	}
	public float GetWidth(Camera camera)
	{
		return camera.pixelWidth;
	}
	public float GetHeight(Camera camera)
	{
		return camera.pixelHeight;
	}
	public Vector3 ConvertOthographicSizeToScreenPixels(Vector3 vector, Camera camera)
	{
		// Divides by the view width in world units (orthographicSize*2*aspect). For example, a
		// size of 5, an aspect of 2 and 1000 pixels give 50 pixels per unit.
		float x = vector.x * camera.pixelWidth / (camera.orthographicSize * 2f * camera.aspect);
		float y = vector.y * camera.pixelHeight / (camera.orthographicSize * 2f);
		return new Vector3(x, y, vector.z);
	}
	public float CalcuateNeededOrthoGraphicSize(float ScreenSpacePixels, float ScreenSpaceInches)
	{
		Vector3 inchesFromScreenSpace = this.GetInchesFromScreenSpace(new Vector3(0f, ScreenSpacePixels, 0f));
		// The y value reduces to pixels/dpi. For example, 320 pixels at 320 dpi is 1 inch; asking
		// for 1 inch on an 800-pixel screen gives 1/1/2*800 = 400, and the result is clamped to
		// 240–400.
		float orthoSize = inchesFromScreenSpace.y / ScreenSpaceInches / 2f * Screen.height;
		return Mathf.Clamp(orthoSize, this.minOrtho, this.maxOrtho);
	}
	public Vector3 GetInchesFromScreenSpace(Vector3 vector)
	{
		float x = vector.x * this.getScreenWidthInches() / Screen.width;
		float y = vector.y * this.getScreenHeightInches() / Screen.height;
		return new Vector3(x, y, vector.z);
	}
	public float getScreenWidthInches()
	{
		return Screen.width / this.GetDPI();
	}
	public float getScreenHeightInches()
	{
		return Screen.height / this.GetDPI();
	}
	private float GetDPI()
	{
		return Mathf.Clamp(Screen.dpi, this.minDPI, this.maxDPI);
	}
}
