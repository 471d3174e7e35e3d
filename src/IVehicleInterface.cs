/// <summary>
/// A vehicle's settable current speed and read-only mass.
/// </summary>
public interface IVehicleInterface
{
    float CurrentSpeedMs { get; set; }
    float Mass { get; }
}
