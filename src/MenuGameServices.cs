using UnityEngine;

using UnityEngine.Advertisements;

using UnityEngine.UI;


/// <summary>
/// Menu panel that switches the sign-in label and opens leaderboards and achievements, signing in
/// first when needed.
/// </summary>
public class MenuGameServices : MonoBehaviour
{
    public Transform SoundController;
    public UILabel LogInLabel;

    private IMenuManager mMenuManagerInterface;
    private IMenuSoundInterface mSound;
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
        // The handler is added only in Start but removed in OnDestroy, so the panel follows
        // authentication changes for its whole lifetime.
        GameServiceInterface.OnAuthenticatedEvent += OnAuthenticated;
        if (SoundController != null)
        {
            mSound = SoundController.GetComponent<IMenuSoundInterface>();
        }
    }

    void OnEnable()
    {
        if (GameServiceInterface != null)
        {
            // OnEnable runs before Start, so this refreshes the label right away without waiting
            // for an event.
            OnAuthenticated(GameServiceInterface.IsAuthenticated());
        }
    }

    void OnDestroy()
    {
        GameServiceInterface.OnAuthenticatedEvent -= OnAuthenticated;
    }

    void OnAuthenticated(bool success)
    {
        if (success)
        {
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
            // When not signed in, these buttons start sign-in instead of opening the requested
            // screen.
            OnLogInButtonClicked();
        }
        else
        {
            // The short delay lets the button sound play before the platform UI takes over.
            new DelayedInvoke(this as MonoBehaviour, 0.3f, () =>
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
            new DelayedInvoke(this as MonoBehaviour, 0.3f, () =>
            {
                GameServiceInterface.ShowAchievementsUI();
            });
        }
    }

    public void OnLogInButtonClicked()
    {
        PlayButtonSound();
        // The same button signs out when authenticated, so the label is set to sign-in right away
        // rather than waiting for an event.
        if (GameServiceInterface.IsAuthenticated())
        {
            DRAVATROSingletone<DRAVATROUtils>.Instance.Log("DRAVATROMenuGameServices SignOutProcess");
            GameServiceInterface.SignOut();
            DRAVATROSingletone<DRAVATROUtils>.Instance.Log("DRAVATROMenuGameServices SignOutProcess DONE");
            OnAuthenticated(false);
        }
        else
        {
            new DelayedInvoke(this as MonoBehaviour, 0.3f, () =>
            {
                // Sign-in is delayed like the other buttons; the label updates later through
                // OnAuthenticated.
                GameServiceInterface.SignIn(null, false);
            });
        }
    }
}
