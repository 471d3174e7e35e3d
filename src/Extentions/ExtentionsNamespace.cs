namespace Extentions
{
	/// <summary>
	/// Holds nothing: VehicleManager names this namespace in a using line only, and a namespace
	/// exists once a type is declared in it.
	/// </summary>
	internal static class ExtentionsNamespace
	{
	}
}
