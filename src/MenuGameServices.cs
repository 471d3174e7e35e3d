/*
 * Links the menu to the multiplayer and game service reached through NetworkUtils.Rtm. Start
 * subscribes to the service's authentication, room-connection and message events, and to the
 * search and cancel events of the IMenuManager on the same GameObject. A search signs in if
 * needed, then asks for a quick game. Once the room connects, the local RoomSetup is stored in
 * GameScenario and sent together with a VersionInfo. The opponent's RoomSetup then sets
 * multiplayer mode and loads the game. The button handlers also open the leaderboard and
 * achievement screens and sign in or out, keeping LogInLabel in step.
 */
using RtmMessages;
using UnityEngine;

using UnityEngine.Advertisements;

using UnityEngine.UI;


public class MenuGameServices : MonoBehaviour
{
    public Transform SoundController;
    public UILabel LogInLabel;

    /// <summary>
    /// Both players must run the same race; a VersionInfo that differs cancels the search.
    /// </summary>
    public const int MultiplayerVersion = 1;

    /// <summary>
    /// Set true on a successful room connection. It is cleared on cancel and when the opponent's
    /// RoomSetup arrives, and messages received while it is false are ignored.
    /// </summary>
    private bool mInRoom;

    private IMenuManager mMenuManagerInterface;
    private IMenuSoundInterface mSound;
    /// <summary>
    /// Looks up the IMenuManager on this GameObject on first use and caches it. If none is found it
    /// stays null and is looked up again on the next access.
    /// </summary>
    private IMenuManager MenuManagerInterface
    {
        get
        {
            if (mMenuManagerInterface == null)
            {
                mMenuManagerInterface = GetComponent<IMenuManager>();
                return mMenuManagerInterface;
            }
            return mMenuManagerInterface;
        }
    }

    /// <summary>
    /// Not cached: every access reads NetworkUtils.Rtm again.
    /// </summary>
    private RtmInterface GameServiceInterface
    {
        get
        {
            return NetworkUtils.Rtm;
        }
    }

    private void PlayButtonSound()
    {
        if (mSound != null)
        {
            mSound.PlayButtonSound();
        }
    }

    private void Awake()
    {

    }

    private void Start()
    {
        // OnDestroy removes these three service handlers.
        GameServiceInterface.OnAuthenticatedEvent += OnAuthenticated;
        GameServiceInterface.OnRoomConnectedEvent += OnRoomConnected;
        GameServiceInterface.OnMessageIncomeEvent += OnMessageIncome;
        MenuManagerInterface.OnSearchMultiplayerGameEvent += OnSearchMultiplayerGame;
        MenuManagerInterface.OnCancelMultiplayerSearchEvent += OnCancelMultiplayerSearch;
        if (SoundController != null)
        {
            // Without a SoundController, mSound stays null and PlayButtonSound does nothing.
            mSound = SoundController.GetComponent<IMenuSoundInterface>();
        }
    }

    void OnEnable()
    {
        // OnEnable runs before Start on the first activation, so the label is set from the current
        // sign-in state even before OnAuthenticatedEvent is subscribed.
        if (GameServiceInterface != null)
        {
            OnAuthenticated(GameServiceInterface.IsAuthenticated());
        }
    }

    void OnDestroy()
    {
        GameServiceInterface.OnAuthenticatedEvent -= OnAuthenticated;
        GameServiceInterface.OnRoomConnectedEvent -= OnRoomConnected;
        GameServiceInterface.OnMessageIncomeEvent -= OnMessageIncome;
    }

    /// <summary>
    /// Signed out, the search signs in first, as the leaderboard button does, then looks for an
    /// opponent.
    /// </summary>
    void OnSearchMultiplayerGame(int aMultiplayerType)
    {
        if (GameServiceInterface.IsAuthenticated())
        {
            GameServiceInterface.CreateQuickGame(aMultiplayerType);
            return;
        }
        // If sign-in fails, the menu manager cancels the search, so the menu does not wait for a
        // game that was never requested.
        GameServiceInterface.SignIn(delegate (bool aSuccess)
        {
            if (aSuccess)
            {
                GameServiceInterface.CreateQuickGame(aMultiplayerType);
            }
            else
            {
                MenuManagerInterface.CancelMultiplayerGame();
            }
        }, false);
    }

    void OnCancelMultiplayerSearch()
    {
        // mInRoom is cleared before leaving, so any message arriving late from the old room is
        // ignored.
        mInRoom = false;
        GameServiceInterface.LeaveRoom();
    }

    /// <summary>
    /// In the room each side sends its version and its RoomSetup; the race's seed is agreed from
    /// both RoomSetups (GameScenario.MultiplayerSeed). The menu has no car to name, so the car and
    /// its colours are not sent.
    /// </summary>
    void OnRoomConnected(bool aSuccess)
    {
        if (!aSuccess)
        {
            MenuManagerInterface.CancelMultiplayerGame();
            return;
        }
        mInRoom = true;
        PlayerData lPlayer = DRAVATROSingletone<PlayerData>.Instance;
        RoomSetup lSetup = new RoomSetup();
        lSetup.MultiplayerRaceWins = lPlayer.MultiplayerRaceWins;
        lSetup.VehiclePerformanceIndex = Config.Game.PlayerVehiclePerformancedata.PerformanceRating;
        lSetup.DriverScore = (int)GameManager.DriverScore(lPlayer);
        // Unity's integer Random.Range excludes its upper bound, so the seed falls in 0 to 9999.
        lSetup.RandomSeed = Random.Range(0, 10000);
        DRAVATROSingletone<GameScenario>.Instance.PlayerRoomSetup = lSetup;
        VersionInfo lVersion = new VersionInfo();
        lVersion.Version = MultiplayerVersion;
        // The version is sent ahead of the setup that starts the race on the other side.
        GameServiceInterface.SendMessageToAll(true, lVersion);
        GameServiceInterface.SendMessageToAll(true, lSetup);
    }

    /// <summary>
    /// The opponent's RoomSetup, after its version, starts the two-player race.
    /// </summary>
    void OnMessageIncome(bool aReliable, string aSenderId, Message aMessage)
    {
        if (!mInRoom)
        {
            return;
        }
        // A VersionInfo that matches MultiplayerVersion needs no action; only a mismatch cancels.
        if (aMessage is VersionInfo && ((VersionInfo)aMessage).Version != MultiplayerVersion)
        {
            MenuManagerInterface.CancelMultiplayerGame();
        }
        else if (aMessage is RoomSetup)
        {
            // Cleared first, so a repeated RoomSetup does not load the game a second time.
            mInRoom = false;
            DRAVATROSingletone<GameScenario>.Instance.OpponentRoomSetup = (RoomSetup)aMessage;
            DRAVATROSingletone<GameScenario>.Instance.ModeType = GameScenario.EModeType.eMULTIPLAYER;
            MenuManagerInterface.LoadGame();
        }
    }

    void OnAuthenticated(bool success)
    {
        if (success)
        {
            // The label names the action the button will take next: Sign Out while signed in, Sign
            // In otherwise.
            LogInLabel.text = DRAVATROSingleManager<LocalizedStringBuilder>.Instance.SignOut();
        }
        else
        {
            LogInLabel.text = DRAVATROSingleManager<LocalizedStringBuilder>.Instance.SignIn();
        }
    }

    public void OnLeaderboardsButtonClicked()
    {
        PlayButtonSound();
        if (!GameServiceInterface.IsAuthenticated())
        {
            // While signed out, this button only starts sign-in; the user must press it again to
            // open the screen.
            OnLogInButtonClicked();
        }
        else
        {
            // The screen opens 0.3 seconds later through a DelayedInvoke tied to this component.
            new DelayedInvoke(this, 0.3f, () =>
            {
                GameServiceInterface.ShowLeaderboardUI();
            });
        }
    }

    public void OnAchievementsButtonClicked()
    {
        PlayButtonSound();
        if (!GameServiceInterface.IsAuthenticated())
        {
            OnLogInButtonClicked();
        }
        else
        {
            new DelayedInvoke(this, 0.3f, () =>
            {
                GameServiceInterface.ShowAchievementsUI();
            });
        }
    }

    public void OnLogInButtonClicked()
    {
        PlayButtonSound();
        if (GameServiceInterface.IsAuthenticated())
        {
            DRAVATROSingletone<DRAVATROUtils>.Instance.Log("DRAVATROMenuGameServices SignOutProcess");
            GameServiceInterface.SignOut();
            DRAVATROSingletone<DRAVATROUtils>.Instance.Log("DRAVATROMenuGameServices SignOutProcess DONE");
            // The label is updated directly here rather than waiting for an authentication event.
            OnAuthenticated(false);
        }
        else
        {
            new DelayedInvoke(this, 0.3f, () =>
            {
                // No callback is passed, so the label changes only through the
                // OnAuthenticatedEvent subscription.
                GameServiceInterface.SignIn(null, false);
            });
        }
    }
}
