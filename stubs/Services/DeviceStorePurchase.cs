// Stand-in for the device's store (billing service): it answers unpaid. It names the game's
// products, its inventory never loads, and every purchase fails and grants nothing.

/// <summary>
/// The store GameLoader gives to DRAVATROPurchaseManager.Instance.
/// </summary>
public class DeviceStorePurchase : DRAVATROPurchaseManager
{
	public override void BuyItem(string aProductId)
	{
		ThrowOnProductPurchaseFailedEvent();
	}

	/// <summary>
	/// Nothing was ever bought here, so nothing is restored.
	/// </summary>
	public override void RestorePurchases()
	{
	}

	protected override void InitializeAbstract()
	{
		_25kItemProductId = "get25k";
		_75kItemProductId = "get75k";
		_250kItemProductId = "get250k";
		_750kItemProductId = "get750k";
		_2000kItemProductId = "get2000k";

		_25GoldProductId = "get25gold";
		_75GoldProductId = "get75gold";
		_250GoldProductId = "get250gold";
		_750GoldProductId = "get750gold";
		_2000GoldProductId = "get2000gold";

		_keyItemPoductID = "key";

		_cashDoublerItemProductId = "cashdoubler";
		_removeAdsItemProductId = "rmads";
		_extraLifeItemProductId = "extralife";
		_starterKit = "starterkit";
	}
}
