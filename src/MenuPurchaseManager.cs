/*
 * Handles menu clicks that buy track and time-of-day unlocks with in-game cash. Each click handler
 * reads a price from Config.Game.Prices and compares it with the PlayerData singleton's Cash. If
 * the player can pay, the handler sets the matching unlock flag and calls CommonPurchaseProcess;
 * otherwise it calls CommonCantPurchaseProcess. A successful purchase deducts cash, adds to the
 * spending statistic, saves, and pushes the new cash and all unlock flags to the IMenuManager
 * component on this GameObject. A failed purchase opens the not-enough-cash dialog.
 */
using UnityEngine;

public class MenuPurchaseManager : MonoBehaviour
{
    /// <summary>
    /// Optional; when left unassigned, Start leaves mSound null and purchases play no sound.
    /// </summary>
    public Transform SoundController;

    private IMenuManager mMenuManagerInterface;
    private IMenuSoundInterface mSound;

	public MenuPurchaseManager() {
	}
    /// <summary>
    /// Looks up the IMenuManager on this GameObject on first use and caches it; while the lookup
    /// keeps returning null, each access repeats it.
    /// </summary>
    IMenuManager MenuManagerInterface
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
    void PlayCashRegisterSound()
    {
        if (mSound != null)
        {
            mSound.PlayCashRegisterSound();
        }
    }
	/// <summary>
	/// Resolves the sound interface once, so the register sound only plays for purchases made after
	/// Start has run.
	/// </summary>
	void Start () {
        if (SoundController != null)
            mSound = SoundController.GetComponent<IMenuSoundInterface>();
	}
    /// <summary>
    /// Callers set the unlock flag before calling, so the Save here persists that flag along with
    /// the new cash, and SetTrackEnabled shows it. Example: price 500 with Cash 800 leaves Cash at
    /// 300 and raises MoneySpend by 500.
    /// </summary>
    void CommonPurchaseProcess(int cost)
    {
        DRAVATROSingletone<PlayerData>.Instance.Cash -= cost;
        DRAVATROSingletone<PlayerData>.Instance.GameStat.MoneySpend += cost;
        DRAVATROSingletone<PlayerData>.Instance.Save();
        MenuManagerInterface.SetCash(DRAVATROSingletone<PlayerData>.Instance.Cash, false, false, 1f);
        PlayCashRegisterSound();

        // Sends every unlock flag, not only the one just bought, so the menu can refresh all track
        // and time-of-day options in one call.
        MenuManagerInterface.SetTrackEnabled(
            DRAVATROSingletone<PlayerData>.Instance.DesertTrackEnabled,
            DRAVATROSingletone<PlayerData>.Instance.CityTrackEnabled,
            DRAVATROSingletone<PlayerData>.Instance.HighwayEveningEnabled,
            DRAVATROSingletone<PlayerData>.Instance.HighwayNightEnabled,
            DRAVATROSingletone<PlayerData>.Instance.DesertEveningEnabled,
            DRAVATROSingletone<PlayerData>.Instance.DesertNightEnabled,
            DRAVATROSingletone<PlayerData>.Instance.CityEveningEnabled,
            DRAVATROSingletone<PlayerData>.Instance.CityNightEnabled);
    }

    /// <summary>
    /// Only reached after a price check failed, so cost is above Cash and the shortfall is
    /// positive.
    /// </summary>
    void CommonCantPurchaseProcess(int cost)
    {
        if (DRAVATROPurchaseManager.Instance.InventoryLoaded)
        {
            // Shortfall the recommender works from; for example, cost 500 with Cash 320 gives 180.
            var insufficients = cost - DRAVATROSingletone<PlayerData>.Instance.Cash;
            string insufficientsStr = DRAVATROSingleManager<InAppRecomender>.Instance.GetPropertyPurchaseRecomend(insufficients);
            MenuManagerInterface.OnNotEnoughCashDialog(insufficientsStr, true, false);
        }
        else
        {
            // Without loaded store inventory there is nothing to recommend, so the dialog gets an
            // empty string and the inventory flag false.
            MenuManagerInterface.OnNotEnoughCashDialog(string.Empty, false, false);
        }
    }

    public void OnPurchaseDesertClicked()
    {
        int price = Config.Game.Prices.DesertTrackPrice;
        // The <= test lets a purchase that exactly equals Cash go through, leaving Cash at 0.
        if (price <= DRAVATROSingletone<PlayerData>.Instance.Cash)
        {
            DRAVATROSingletone<PlayerData>.Instance.DesertTrackEnabled = true;
            CommonPurchaseProcess(price);
        }
        else
        {
            CommonCantPurchaseProcess(price);
        }
    }
    public void OnPurchaseCityClicked()
    {
        int price = Config.Game.Prices.CityTrackPrice;
        if (price <= DRAVATROSingletone<PlayerData>.Instance.Cash)
        {
            DRAVATROSingletone<PlayerData>.Instance.CityTrackEnabled = true;
            CommonPurchaseProcess(price);
        }
        else
        {
            CommonCantPurchaseProcess(price);
        }
    }

    /// <summary>
    /// The unlock bought depends on the current GameScenario Level; a Level other than the three
    /// names tested does nothing, with no dialog and no sound.
    /// </summary>
    public void OnPurchaseEvenningClicked()
    {
        if (DRAVATROSingletone<GameScenario>.Instance.Level == "Highway")
        {
            int price = Config.Game.Prices.HighwayEveningPrice;
            if (price <= DRAVATROSingletone<PlayerData>.Instance.Cash)
            {
                DRAVATROSingletone<PlayerData>.Instance.HighwayEveningEnabled = true;
                CommonPurchaseProcess(price);
            }
            else
            {
                CommonCantPurchaseProcess(price);
            }
        }
        else if (DRAVATROSingletone<GameScenario>.Instance.Level == "Desert")
        {
            int price = Config.Game.Prices.DesertEveningPrice;
            if (price <= DRAVATROSingletone<PlayerData>.Instance.Cash)
            {
                DRAVATROSingletone<PlayerData>.Instance.DesertEveningEnabled = true;
                CommonPurchaseProcess(price);
            }
            else
            {
                CommonCantPurchaseProcess(price);
            }
        }
        else if (DRAVATROSingletone<GameScenario>.Instance.Level == "City")
        {
            int price = Config.Game.Prices.DesertEveningPrice;
            if (price <= DRAVATROSingletone<PlayerData>.Instance.Cash)
            {
                DRAVATROSingletone<PlayerData>.Instance.CityEveningEnabled = true;
                CommonPurchaseProcess(price);
            }
            else
            {
                CommonCantPurchaseProcess(price);
            }
        }
    }

    /// <summary>
    /// Same Level dispatch as the evening handler, choosing among the three night unlock flags and
    /// their prices.
    /// </summary>
    public void OnPurchaseNightClicked()
    {
        if (DRAVATROSingletone<GameScenario>.Instance.Level == "Highway")
        {
            int price = Config.Game.Prices.HighwayNightPrice;
            if (price <= DRAVATROSingletone<PlayerData>.Instance.Cash)
            {
                DRAVATROSingletone<PlayerData>.Instance.HighwayNightEnabled = true;
                CommonPurchaseProcess(price);
            }
            else
            {
                CommonCantPurchaseProcess(price);
            }
        }
        else if (DRAVATROSingletone<GameScenario>.Instance.Level == "Desert")
        {
            int price = Config.Game.Prices.DesertNightPrice;
            if (price <= DRAVATROSingletone<PlayerData>.Instance.Cash)
            {
                DRAVATROSingletone<PlayerData>.Instance.DesertNightEnabled = true;
                CommonPurchaseProcess(price);
            }
            else
            {
                CommonCantPurchaseProcess(price);
            }
        }
        else if (DRAVATROSingletone<GameScenario>.Instance.Level == "City")
        {
            int price = Config.Game.Prices.CityNightPrice;
            if (price <= DRAVATROSingletone<PlayerData>.Instance.Cash)
            {
                DRAVATROSingletone<PlayerData>.Instance.CityNightEnabled = true;
                CommonPurchaseProcess(price);
            }
            else
            {
                CommonCantPurchaseProcess(price);
            }
        }
    }
}
