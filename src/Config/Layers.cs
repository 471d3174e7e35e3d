namespace Config
{
	/// <summary>
	/// Physics layers of the vehicles; the user layers of the engine start at 8.
	/// </summary>
	public static class Layers
	{
		public const int AIVehicleLayer = 8;
		public const int PlayerVehicleLayer = 9;
		public const int OpponentVehicleLayer = 10;

		/// <summary>
		/// Layer mask that holds only AIVehicleLayer, for raycasts against traffic.
		/// </summary>
		public const int AIVehicleLayerMask = 1 << AIVehicleLayer;
	}
}
