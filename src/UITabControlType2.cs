/*
 * Switches between tab panels instantly. Only the panel at the chosen index stays active, and its
 * button takes ActivatedColor in every state while all other buttons take DisabledColor. Start
 * shows the tab at mCurrentTabIndex, which begins at 0, and a click on the tab already shown does
 * nothing.
 */
using UnityEngine;

public class UITabControlType2 : MonoBehaviour
{
    public Transform SoundController;
    public UIWidget[] Widgets;
    public UIButton[] Buttons;
    public Color ActivatedColor;
    public Color DisabledColor;
    private int mCurrentTabIndex;
    private IMenuSoundInterface mSound;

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
        if (SoundController != null)
        {
            mSound = SoundController.GetComponent<IMenuSoundInterface>();
        }

        SwitchTab(mCurrentTabIndex);
    }

    private void PlayButtonSound()
    {
        if (mSound != null)
        {
            mSound.PlayButtonSound();
        }
    }

    private void Handle(int aIndex)
    {        
        if(aIndex != mCurrentTabIndex)
        {
            PlayButtonSound();
            SwitchTab(aIndex);
            // The index is stored even when SwitchTab rejected it as out of range, in which case
            // the shown tab does not change.
            mCurrentTabIndex = aIndex;
        }
    }

    private void SwitchTab(int index)
    {
        if(index >= 0 && index < Widgets.Length)
        {
            for(int i = 0; i < Widgets.Length; i++)
            {
                if(i != index)
                {
                    Widgets[i].gameObject.SetActive(false);
                    // Setting all four button colours keeps the look fixed whether the button is
                    // idle, hovered, pressed or disabled. Buttons needs at least as many entries
                    // as Widgets.
                    Buttons[i].disabledColor = DisabledColor;
                    Buttons[i].hover = DisabledColor;
                    Buttons[i].defaultColor = DisabledColor;
                    Buttons[i].pressed = DisabledColor;
                }
                else
                {
                    Widgets[i].gameObject.SetActive(true);
                    Buttons[i].disabledColor = ActivatedColor;
                    Buttons[i].hover = ActivatedColor;
                    Buttons[i].defaultColor = ActivatedColor;
                    Buttons[i].pressed = ActivatedColor;
                }
            }
        }
    }

	private static class Config
    {
        public static float MenuTranstitionTime = 0.2f;
        public static float MenuDelayTime;
    }
}
