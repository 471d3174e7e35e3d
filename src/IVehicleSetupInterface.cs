using UnityEngine; using System; using System.Collections; using System.Collections.Generic;

/// <summary>
/// Handling upgrade level and gain are float, while engine and brake upgrades are int.
/// </summary>
public interface IVehicleSetupInterface
{
    /// <summary>
    /// Upgrade adedi
    /// </summary>
    int EngineUpgradeCount_ { get; }
    /// <summary>
    /// Upgrade basina gucte yuzde artis
    /// </summary>
    int EngineUpgradeGain_ { get; }
    /// <summary>
    /// Upgrade Maliyeti
    /// </summary>
    int EngineUpgradeCost_ { get; }
    /// <summary>
    /// Upgrade adedi
    /// </summary>
    int BrakeUpgradeCount_ { get; }
    /// <summary>
    /// Upgrade basina yuzde artis
    /// </summary>
    int BrakeUpgradeGain_ { get; }
    /// <summary>
    /// Upgrade maliyeti
    /// </summary>
    int BrakeUpgradeCost_ { get; }
    /// <summary>
    /// Boya maliyeti
    /// </summary>
    int PaintUpgradeCost_ { get; }
    /// <summary>
    /// Upgrade Adedi
    /// </summary>
    int HandlingUpgradeCount_ { get; }
    /// <summary>
    /// Upgrade Basina Artis
    /// </summary>
    float HandlingUpgradeGain_ { get; }
    /// <summary>
    /// Upgrade Maliyeti
    /// </summary>
    int HandlingUpgradeCost_ { get; }

    float VehicleMass { get; }
    float StandartTorque { get; }
    float Torque { get; }
    float StandartPower { get; }
    float Power { get; }
    float StandartBrake { get; }
    float BrakeWithUpgrade { get; }
    float Brake { get; }
    float StandartHandling { get; }
    float HandlingWithUpgrade { get; }
    float Handling { get; }

    int TransmissionSpeedCount { get; }

    /// <summary>
    /// These spec values are strings, so they must be parsed before use in any calculation.
    /// </summary>
    string DriveTerrain { get; }
    string PowerRPM { get; }
    string TorqueRPM { get; }
    string EngineType { get; }
    string EngineCylinder { get; }
    string EngineSize { get; }
    int EngineCylinderType { get; }
    int EngineCylinderCount { get; }
    bool IsTurbo { get; }

    int EngineUpgrade { get; set; }
    int BrakeUpgrade { get; set; }
    float HandlingUpgrade { get; set; }
    int FinalDriveAdjustment { get; set; }
    int RideHeightAdjusment { get; set; }
    float FrontCamberAdjustment { get; set; }
    float RearCamberAdjustment { get; set; }
    /// <summary>
    /// Colours are set-only, so they cannot be read back through this interface. Thumb positions,
    /// however, are readable.
    /// </summary>
    Color RimColor { set; }
    Color BodyColor { set; }
    Vector2 BodyColorThumbPosition_ { get; set; }
    Vector2 RimColorThumbPosition_ { get; set; }
    string Plate { get; set; }

    void Save(PlayerData.VehicleInfo aVehicleInfo);
    /// <summary>
    /// withColor defaults to false, so a plain Load call passes false.
    /// </summary>
    void Load(PlayerData.VehicleInfo aVehicleInfo, bool withColor = false);
}
