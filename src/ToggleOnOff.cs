/*
 * Shows a toggle as on or off through the alpha of one sprite and through which of two widget
 * groups are active: EnableList while on, DisableList while off. Awake applies the starting
 * Checked state at once. SetState fades to the other state and swaps the groups only when the fade
 * ends.
 */
using UnityEngine;

public class ToggleOnOff : MonoBehaviour {

    #region variables
    public bool Checked = false;
    public bool OneShot = false;
    public UIButton Button;
    [SerializeField]
    public UISprite ToggleSprite;
    public UIWidget[] DisableList;
    public UIWidget[] EnableList;
    public UIWidget ReferenceWidgetTransform;

    private bool mOneShotFlag = false;

    public float TranstitionTime = 0.1f;
    #endregion

    #region MonoBehavior function
    void Awake()
    {
        if (Button == null)
        {
            Button = GetComponent<UIButton>();
        }

        if (Button != null)
        {
            Button.onClick.Add(new EventDelegate(OnClick));
        }

        // Unlike the button lookup above, this runs whether or not a button was found; both lists
        // must be non-null, since the loops in SetInitialState would throw on null.
        SetInitialState(Checked);
        if (ReferenceWidgetTransform != null)
            ToggleSprite.transform.position = ReferenceWidgetTransform.transform.position;
    }

    void Start()
    {

    }

    public void SetState(bool on)
    {
        if (on)//Turn On
        {
            if (ReferenceWidgetTransform != null)
                ToggleSprite.transform.position = ReferenceWidgetTransform.transform.position;

            // Fades from the current alpha, so a call mid-fade continues from there; Checked and
            // the widget groups keep their old state until the callback runs after
            // TranstitionTime.
            new TweenedFadeTransition(ToggleSprite,
                ToggleSprite.alpha, 1f,
                TranstitionTime,
                0f,
                () =>
                {
                    foreach (var disableit in DisableList)
                        disableit.gameObject.SetActive(false);
                    foreach (var enableit in EnableList)
                        enableit.gameObject.SetActive(true);
                    Checked = true;
                });
        }
        else//Turn Off
        {
            if (ReferenceWidgetTransform != null)
                ToggleSprite.transform.position = ReferenceWidgetTransform.transform.position;

            new TweenedFadeTransition(ToggleSprite,
                ToggleSprite.alpha, 0.0f,
                TranstitionTime,
                0f,
                () =>
                {
                    foreach (var disableit in DisableList)
                        disableit.gameObject.SetActive(true);
                    foreach (var enableit in EnableList)
                        enableit.gameObject.SetActive(false);
                    Checked = false;
                });
        }

    }


    #endregion

    /// <summary>
    /// Awake wires the button's click to this method, and it changes nothing; state changes come
    /// only through SetState or SetInitialState.
    /// </summary>
    void OnClick()
    {
		
	}

    public void SetInitialState(bool aChecked)
    {
        if (aChecked)
        {
            ToggleSprite.alpha = 1.0f;
        }
        else
        {
            ToggleSprite.alpha = 0.0f;
        }

        foreach (var disableit in DisableList)
            disableit.gameObject.SetActive(aChecked == false);

        foreach (var enableit in EnableList)
            enableit.gameObject.SetActive(aChecked == true);

        Checked = aChecked;


    }
}
