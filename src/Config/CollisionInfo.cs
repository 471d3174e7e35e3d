namespace Config
{
	/// <summary>
	/// One contact of a crash, handed to the listeners of IVehicleControlInterface.OnCrashEvent.
	/// </summary>
	public class CollisionInfo
	{
	}
}
