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
		return (float)camera.pixelWidth;
	}
	public float GetHeight(Camera camera)
	{
		return (float)camera.pixelHeight;
	}
	public Vector3 ConvertOthographicSizeToScreenPixels(Vector3 vector, Camera camera)
	{
		// World units to pixels: a width of 2 * orthographicSize * aspect spans pixelWidth.
		float x = vector.x * (float)camera.pixelWidth / (camera.orthographicSize * 2f * camera.aspect);
		float y = vector.y * (float)camera.pixelHeight / (camera.orthographicSize * 2f);
		return new Vector3(x, y, vector.z);
	}
	/// <summary>
	/// Ortho size that shows the given pixel span at the given physical size, held within 240 to
	/// 400.
	/// </summary>
	public float CalcuateNeededOrthoGraphicSize(float ScreenSpacePixels, float ScreenSpaceInches)
	{
		Vector3 inchesFromScreenSpace = this.GetInchesFromScreenSpace(new Vector3(0f, ScreenSpacePixels, 0f));
		// Example: 320 px at 320 dpi is 1 inch; for 0.5 inch on a 1920 tall screen, 1 / 0.5 / 2 *
		// 1920 = 1920, clamped to 400.
		float num = inchesFromScreenSpace.y / ScreenSpaceInches / 2f * (float)Screen.height;
		return Mathf.Clamp(num, this.minOrtho, this.maxOrtho);
	}
	public Vector3 GetInchesFromScreenSpace(Vector3 vector)
	{
		float x = vector.x * this.getScreenWidthInches() / (float)Screen.width;
		float y = vector.y * this.getScreenHeightInches() / (float)Screen.height;
		return new Vector3(x, y, vector.z);
	}
	public float getScreenWidthInches()
	{
		float dPI = this.GetDPI();
		return (float)Screen.width / dPI;
	}
	public float getScreenHeightInches()
	{
		float dPI = this.GetDPI();
		return (float)Screen.height / dPI;
	}
	/// <summary>
	/// Screen.dpi can report zero when unknown; clamping to 230..320 keeps the divisions above
	/// finite.
	/// </summary>
	private float GetDPI()
	{
		float min = Screen.dpi;
		return Mathf.Clamp(min, this.minDPI, this.maxDPI);
	}
}
