/*
 * A single entry in a menu list. On Awake it registers itself with its manager, and it offers
 * setters for its labels, sprite and position. MarkItem stores a mode and switches three groups of
 * marker widgets on or off. SetPerformanceRating reads that stored mode to pick between a
 * best-score layout and a required-rating layout, so MarkItem should run before it for the two to
 * agree.
 */
using UnityEngine;

public class MenuCarrierItem : MonoBehaviour
{
    public MenuCarrierManager mManager;

    public UILabel PriceValueLabel;
    public UILabel BonusValueLabel;
    public UISprite LevelSprite;
    public UILabel LevelName;
    public UILabel PerformanceRatingValue;
    public UILabel PerformanceRating;
    public UIWidget[] EnabledMarkList;
    public UIWidget[] DisabledMarkList;
    public UIWidget[] Enabled2MarkList;
    public int ID;
    /// <summary>
    /// Starts at -1, so until MarkItem is called, SetPerformanceRating uses the required-rating
    /// layout.
    /// </summary>
    private int mMark = -1;

    void Awake()
    {
        // Registration happens in Awake, so mManager must already be assigned when the object
        // wakes; a null reference throws here.
        mManager.Add(this);
    }

    public void SetLevelName(string aName)
    {
        LevelName.text = aName;
    }

    public void SetPosition(Vector3 position)
    {
        transform.localPosition = position;
    }

    public void SetPriceBonus(string price, string bonus)
    {
        PriceValueLabel.text = price;
        BonusValueLabel.text = bonus;
    }

    /// <summary>
    /// rating is the required value and currentRating the player's own; maxScore is shown only in
    /// the best-score layout.
    /// </summary>
    public void SetPerformanceRating(int rating, int currentRating, int maxScore)
    {
        // Any stored mode of 1 or higher (selected or equipped) shows the best score. Every lower
        // mode, including -1 and 0, shows the required rating.
        if (mMark >= 1)
        {
            PerformanceRatingValue.topAnchor.absolute = 43;
            PerformanceRatingValue.bottomAnchor.absolute = 11;
            PerformanceRating.topAnchor.absolute = 96;
            PerformanceRating.bottomAnchor.absolute = 46;
            PerformanceRatingValue.color = Config.Menu.WhitColor;
            PerformanceRating.color = Config.Menu.GreenColor;
            // A maxScore of 0 or below shows "-" instead of a number.
            if (maxScore > 0)
            {
                PerformanceRatingValue.text = "" + maxScore;
            }
            else
            {
                PerformanceRatingValue.text = "-";
            }
            // The leading newline drops the localized caption one line inside its anchored area.
            PerformanceRating.text = "\n" + DRAVATROSingleManager<LocalizedStringBuilder>.Instance.HighScore();
        }
        else
        {
            PerformanceRatingValue.topAnchor.absolute = 83;
            PerformanceRatingValue.bottomAnchor.absolute = 51;
            PerformanceRating.topAnchor.absolute = 50;
            PerformanceRating.bottomAnchor.absolute = 0;
            // For example, with rating 50: a currentRating of 60 or more is green, 50 to 59 is
            // yellow, and below 50 is red.
            if (currentRating >= rating + 10)
            {
                PerformanceRatingValue.color = Config.Menu.GreenColor;
                PerformanceRating.color = Config.Menu.GreenColor;
            }
            else
            {
                if (currentRating < rating)
                {
                    PerformanceRatingValue.color = Config.Menu.RedColor;
                    PerformanceRating.color = Config.Menu.RedColor;
                }
                else
                {
                    PerformanceRatingValue.color = Config.Menu.YellowColor;
                    PerformanceRating.color = Config.Menu.YellowColor;
                }
            }
            PerformanceRating.text = DRAVATROSingleManager<LocalizedStringBuilder>.Instance.PerformanceRatingRequierd();
            PerformanceRatingValue.text = "" + rating;
        }
        // Refreshes both labels so the absolute anchor offsets changed above take effect.
        PerformanceRating.UpdateAnchors();
        PerformanceRatingValue.UpdateAnchors();
    }

    public void SetLevelSprite(string aName)
    {
        LevelSprite.spriteName = aName;
    }

    /// <summary>
    /// Mode values other than -1, 0, 1 and 2 are still stored in mMark but change no widget. A
    /// stored value of 3 or more still selects the best-score layout.
    /// </summary>
    public void MarkItem(int mode)
    {
        mMark = mode;
        // locked
        if (mode == -1)
        {
            foreach (var item in EnabledMarkList)
            {
                item.gameObject.SetActive(false);
            }
            foreach (var item in DisabledMarkList)
            {
                item.gameObject.SetActive(true);
            }
            foreach (var item in Enabled2MarkList)
            {
                item.gameObject.SetActive(false);
            }
        }
        // as it is
        else if (mode == 0)
        {
            foreach (var item in EnabledMarkList)
            {
                item.gameObject.SetActive(false);
            }
            foreach (var item in DisabledMarkList)
            {
                item.gameObject.SetActive(false);
            }
            foreach (var item in Enabled2MarkList)
            {
                item.gameObject.SetActive(false);
            }
        }
        // selected
        else if (mode == 1)
        {
            foreach (var item in EnabledMarkList)
            {
                item.gameObject.SetActive(true);
            }
            foreach (var item in DisabledMarkList)
            {
                item.gameObject.SetActive(false);
            }
            foreach (var item in Enabled2MarkList)
            {
                item.gameObject.SetActive(false);
            }
        }
        // equiped
        else if (mode == 2)
        {
            foreach (var item in EnabledMarkList)
            {
                item.gameObject.SetActive(true);
            }
            foreach (var item in DisabledMarkList)
            {
                item.gameObject.SetActive(false);
            }
            foreach (var item in Enabled2MarkList)
            {
                item.gameObject.SetActive(true);
            }
        }
    }
}
