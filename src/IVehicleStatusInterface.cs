/// <summary>
/// Read-only gauge queries; every signature reappears in IVehicleControlInterface, which does not
/// extend this.
/// </summary>
public interface IVehicleStatusInterface
{
    float GetRPM();
    float GetSpeed();
    float GetSpeedMs();
    float GetSignedSpeed();
    int GetGear();
    string GetGearStr();
    float GetMaxRPM();
    int GetDistanceMeters();

    int GetCollisionCount();
}
