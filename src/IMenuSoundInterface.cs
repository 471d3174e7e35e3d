/// <summary>
/// Plays menu feedback sounds; several take a float time.
/// </summary>
public interface IMenuSoundInterface
{
    void    PlayButtonSound();
    void    PlayCashRegisterSound();
    void    PlaySetupSound();
    void    PlayCashSound(float time);
    void    PlayGoldSound(float time);
    void    PlayTypingSound(float time);
    void    PlayAchievementSound();

    /// <summary>
    /// aVolume defaults to -1 when omitted.
    /// </summary>
    void    PlayLoopedTikTakSound(bool play, float aVolume = -1);
}
