/*
 * Toggles up to four panels from buttons, with scale animations on the panels and a fading
 * highlight placed over the chosen button. Clicking the open tab hides it. Clicking another tab
 * while one is open hides the open one first, and the new one is shown from the hide's completion
 * callback. Open flags in mActiveWidgets change only when an animation finishes, and Show and Hide
 * return without acting while any panel is showing or hiding. Start builds the animators that
 * every other method uses.
 */
using System;
using UnityEngine;

public class UITabControl : MonoBehaviour
{
    public Transform SoundController;
    public UIWidget[] Widgets;
    public Transform[] ButtonTransforms;
    public UIWidget CurrentActiveSprite;
    private ScaleAnimatedEnable[] mWidgetsAEs;
    private FadeAnimatedEnable mCurrentActiveSpriteAE;
    private bool[] mActiveWidgets;
    private IMenuSoundInterface mSound;

    /// <summary>
    /// The button handlers map to fixed indices 0 to 3, and each index must be below
    /// Widgets.Length.
    /// </summary>
    public void OnButton1Clicked()
    {
        Handle(0);
    }

    public void OnButton2Clicked()
    {
        Handle(1);
    }

    public void OnButton3Clicked()
    {
        Handle(2);
    }

    public void OnButton4Clicked()
    {
        Handle(3);
    }

    void Start()
    {
        // Everything is hidden at zero duration, so no tab starts open and the highlight starts
        // invisible.
        mActiveWidgets = new bool[Widgets.Length];
        mWidgetsAEs = new ScaleAnimatedEnable[Widgets.Length];
        mCurrentActiveSpriteAE = new FadeAnimatedEnable(CurrentActiveSprite, 0f);
        mCurrentActiveSpriteAE.Hide(0, 0, null);

        for (int i = 0; i < Widgets.Length; i++)
        {
            mWidgetsAEs[i] = new ScaleAnimatedEnable(Widgets[i], new Vector3(1, 0, 1));
            mActiveWidgets[i] = false;
            mWidgetsAEs[i].Hide(0, 0, null, null, 0, true, false);
        }

        if (SoundController != null)
        {
            mSound = SoundController.GetComponent<IMenuSoundInterface>();
        }
    }

    private void PlayButtonSound()
    {
        if(mSound != null)
        {
            mSound.PlayButtonSound();
        }
    }

    private void Handle(int aIndex)
    {
        if (mActiveWidgets[aIndex])
        {
            PlayButtonSound();
            Hide(true, aIndex, Config.MenuTranstitionTime, Config.MenuDelayTime, null);
        }
        else
        {
            // Each open panel is hidden, and its completion callback plays the sound and shows the
            // requested panel. The direct Show below is skipped, so the new panel appears only
            // after the hide ends.
            bool showAfterHideFinished = false;
            for (int i = 0; i < mActiveWidgets.Length; i++)
            {
                if (mActiveWidgets[i])
                {
                    showAfterHideFinished = true;
                    Hide(false, i, Config.MenuTranstitionTime, Config.MenuDelayTime, () => { PlayButtonSound(); Show(false, aIndex, Config.MenuTranstitionTime, Config.MenuDelayTime, null); });
                }
            }

            if (showAfterHideFinished == false)
            {
                PlayButtonSound();
                Show(true, aIndex, Config.MenuTranstitionTime, Config.MenuDelayTime, null);
            }
        }        
    }

    private void Show(bool enableCurrentActiveSprite, int index, float aDuration, float aDelay, System.Action onComplete)
    {
        for (int i = 0; i < mActiveWidgets.Length; i++)
        {
            if (mWidgetsAEs[i].Showing)
            {
                return;
            }
        }

        mWidgetsAEs[index].Show(aDuration, aDelay, () => { mActiveWidgets[index] = true; if(onComplete != null){onComplete();}}, null, 0, true, false);

        if (CurrentActiveSprite != null)
        {
            // A highlight that is already visible is left where it is and is not moved to the new
            // button.
            if (!mCurrentActiveSpriteAE.IsShowing)
            {
                CurrentActiveSprite.transform.position = ButtonTransforms[index].position;
                mCurrentActiveSpriteAE.Show(aDuration, aDelay, null);
            }
        }
    }

    private void Hide(bool disableCurrentActiveSprite, int index, float aDuration, float aDelay, System.Action onComplete)
    {
        for (int i = 0; i < mActiveWidgets.Length; i++)
        {
            if (mWidgetsAEs[i].Hiding)
            {
                return;
            }
        }

        // Hide completion counts to 2: one from the panel and one from the highlight. A highlight
        // whose hide is not started here counts as done from the start.
        int completeCount = (CurrentActiveSprite != null && !mCurrentActiveSpriteAE.IsHiding) ? 0 : 1;
        // The flag is cleared only when the panel's hide ends, so Handle treats the tab as open
        // until then.
        mWidgetsAEs[index].Hide(aDuration, aDelay, () => { mActiveWidgets[index] = false; completeCount++; if(onComplete != null && completeCount == 2){onComplete();}}, null, 0, true, false);

        if (CurrentActiveSprite != null)
        {
            if (!mCurrentActiveSpriteAE.IsHiding)
            {
                mCurrentActiveSpriteAE.Hide(aDuration, aDelay, () => { completeCount++; if (onComplete != null && completeCount == 2) { onComplete(); } });
            }
        }
    }

    /// <summary>
    /// The transition length is 0.2 seconds and the delay defaults to zero.
    /// </summary>
    private static class Config
    {
        public static float MenuTranstitionTime = 0.2f;
        public static float MenuDelayTime;
    }
}
