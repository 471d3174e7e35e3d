namespace DRAVATRO
{
	/// <summary>
	/// Holds nothing: OutputManager and OutputNode name this namespace in a using line only, and a
	/// namespace exists once a type is declared in it.
	/// </summary>
	internal static class DRAVATRONamespace
	{
	}
}
