using System;
using System.Collections.Generic;

/// <summary>
/// The store as the game sees it: product ids, the loaded inventory, buying and restoring. A
/// subclass talks to the real billing service; Instance holds the one in use. A completed purchase
/// reaches the player through the IPlayerPurchaseData given to Initialize.
/// </summary>
public abstract class DRAVATROPurchaseManager
{
	/// <summary>
	/// What the store tells about one product. Value is the cash or gold it grants; negative values
	/// mark the other items.
	/// </summary>
	public class ProductDetails
	{
		public bool isConsumable;
		public string SKU;
		public string title;
		public string description;
		public string price;
		public long priceAmountMicros;
		public string priceCurrencyCode;
		public int Value;
		public bool Valid;

		public ProductDetails(bool aIsConsumable)
		{
			isConsumable = aIsConsumable;
		}
	}

	private static DRAVATROPurchaseManager mInstance;

	public static string _25kItemProductId;
	public static string _75kItemProductId;
	public static string _250kItemProductId;
	public static string _750kItemProductId;
	public static string _2000kItemProductId;

	public static string _25GoldProductId;
	public static string _75GoldProductId;
	public static string _250GoldProductId;
	public static string _750GoldProductId;
	public static string _2000GoldProductId;

	public static string _keyItemPoductID;

	public static string _cashDoublerItemProductId;
	public static string _removeAdsItemProductId;
	public static string _extraLifeItemProductId;
	public static string _starterKit;

	protected bool mInitialized;
	protected bool mInventoryLoaded;
	protected bool mBillingSupported;
	protected Dictionary<string, ProductDetails> mProductInventory;

	private IPlayerPurchaseData mPlayerPurchaseData;

	/// <summary>
	/// Raised when the store has answered about its inventory; true once the details are loaded.
	/// </summary>
	public event Action<bool> OnInventoryLoaded;
	public event Action OnProductPurchaseFailed;

	public static DRAVATROPurchaseManager Instance
	{
		get
		{
			return mInstance;
		}
		set
		{
			mInstance = value;
		}
	}

	public bool InventoryLoaded
	{
		get
		{
			return mInventoryLoaded;
		}
	}

	/// <summary>
	/// Null for an id the inventory doesn't hold, or before InitializeAbstract has built it.
	/// </summary>
	public ProductDetails GetProductDetails(string aProductId)
	{
		ProductDetails details = null;
		if (mProductInventory != null && aProductId != null)
		{
			mProductInventory.TryGetValue(aProductId, out details);
		}
		return details;
	}

	/// <summary>
	/// Starts the store: the subclass sets the product ids and asks for the inventory; purchases
	/// then go to aPlayerPurchaseData.
	/// </summary>
	public void Initialize(IPlayerPurchaseData aPlayerPurchaseData)
	{
		mPlayerPurchaseData = aPlayerPurchaseData;
		mInitialized = true;
		InitializeAbstract();
	}

	public abstract void BuyItem(string aProductId);

	public abstract void RestorePurchases();

	protected abstract void InitializeAbstract();

	protected void ThrowOnInventoryLoadedEvent(bool aLoaded)
	{
		if (OnInventoryLoaded != null)
		{
			OnInventoryLoaded(aLoaded);
		}
	}

	protected void ThrowOnProductPurchaseFailedEvent()
	{
		if (OnProductPurchaseFailed != null)
		{
			OnProductPurchaseFailed();
		}
	}

	/// <summary>
	/// A cash or gold pack: the player gets the pack's Value.
	/// </summary>
	protected void handleConsumablePurchasedProduct(string aProductId)
	{
		mPlayerPurchaseData.AddConsumable(aProductId, mProductInventory[aProductId].Value);
	}

	/// <summary>
	/// Bought now or restored from an earlier purchase, the item is the player's either way.
	/// </summary>
	protected void handleNonConsumablePurchasedProduct(string aProductId, bool aRestored)
	{
		mPlayerPurchaseData.PurchaseNonConsumable(aProductId);
	}
}
