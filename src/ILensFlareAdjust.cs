/// <summary>
/// Triggers a lens-flare brightness adjustment and toggles whether adjustment is enabled.
/// </summary>
public interface ILensFlareAdjust
{
    void AdjustBrightness();

    bool AdjustmentEnabled { get; set; }
}
