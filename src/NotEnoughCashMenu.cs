/*
 * Fills the not-enough-cash dialog. It shows either the store-loading label or the message panel,
 * and it styles the button, title and icons for either the cash or the gold-coin currency.
 */
using UnityEngine;

public class NotEnoughCashMenu : MonoBehaviour
{
    public UILabel NotEnoughCashRetreivingStoreItemsLabel;
    public UILabel NotEnoughCashLabel;
    public UILabel Title;
    public Transform NotEnoughCashParent;
    public UIWidget CashIcons;
    public UIWidget CoinIcons;
    public UIButton Button;

    public NotEnoughCashMenu() {
    }
    /// <summary>
    /// text is written only when inventoryloaded is true; otherwise the loading label replaces the
    /// message panel, and the label keeps whatever text it had before.
    /// </summary>
    public void SetText(string text, bool inventoryloaded, bool isCoin = false)
    {
        if (inventoryloaded)
        {
            NotEnoughCashRetreivingStoreItemsLabel.gameObject.SetActive(false);
            NotEnoughCashParent.gameObject.SetActive(true);
            NotEnoughCashLabel.text = text;
        }
        else
        {
            NotEnoughCashRetreivingStoreItemsLabel.gameObject.SetActive(true);
            NotEnoughCashParent.gameObject.SetActive(false);
        }
        // The color tag prefix opens an NGUI color run that the trailing [-] closes, so the title
        // color matches the button palette chosen here.
        if (isCoin)
        {
            Button.defaultColor = Config.Menu.YellowColor;
            Button.pressed = Config.Menu.DarkYellowColor;
            Button.hover = Config.Menu.YellowColor;
            Title.text = Config.Menu.YellowColoredTextTag + DRAVATROSingleManager<LocalizedStringBuilder>.Instance.NotEnoughGold() + " ![-]";
        }
        else
        {
            Button.defaultColor = Config.Menu.GreenColor;
            Button.pressed = Config.Menu.DarkGreenColor;
            Button.hover = Config.Menu.GreenColor;
            Title.text = Config.Menu.GreenColoredTextTag + DRAVATROSingleManager<LocalizedStringBuilder>.Instance.NotEnoughCash() + " ![-]";
        }
        // Exactly one icon set is active, matching the currency chosen by isCoin.
        CashIcons.gameObject.SetActive(!isCoin);
        CoinIcons.gameObject.SetActive(isCoin);
    }
}
