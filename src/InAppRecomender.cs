/*
 * Picks an in-app product to suggest when the player lacks remainingCost, and returns a localized
 * message that names it. Each Get method walks a fixed ladder of five product ids from
 * DRAVATROPurchaseManager and keeps the first product whose Value reaches the cost. It stores that
 * product in mLastRecomendedProduct. PurchaseLastRecomendedItem then buys whatever the most recent
 * Get call stored, so a Get call must come before the purchase call.
 */
using UnityEngine;

public class InAppRecomender : DRAVATROSingleManager<InAppRecomender>
{
    /// <summary>
    /// Shared between the Get methods and PurchaseLastRecomendedItem. Each Get call overwrites it,
    /// so only the latest recommendation is kept, and it stays null until the first Get call.
    /// </summary>
    DRAVATROPurchaseManager.ProductDetails mLastRecomendedProduct = null;

	// Use this for initialization
	void Start () 
    {

    }

    
    /// <summary>
    /// Each failed check moves one rung up the ladder. The comparison is strict, so a Value equal
    /// to remainingCost stops the climb. For example, with Values 10, 40 and 90 on the first three
    /// rungs and remainingCost 50, the checks fail at 10 and 40 and stop at 90.
    /// </summary>
    public string GetVehicleUpgradeRecommend(int remainingCost)
    {
        mLastRecomendedProduct = DRAVATROPurchaseManager.Instance.GetProductDetails(DRAVATROPurchaseManager._25kItemProductId);
        if (mLastRecomendedProduct.Value < remainingCost)
        {
            mLastRecomendedProduct = DRAVATROPurchaseManager.Instance.GetProductDetails(DRAVATROPurchaseManager._75kItemProductId);
            if (mLastRecomendedProduct.Value < remainingCost)
            {
                mLastRecomendedProduct = DRAVATROPurchaseManager.Instance.GetProductDetails(DRAVATROPurchaseManager._250kItemProductId);
                if (mLastRecomendedProduct.Value < remainingCost)
                {
                    mLastRecomendedProduct = DRAVATROPurchaseManager.Instance.GetProductDetails(DRAVATROPurchaseManager._750kItemProductId);
                    // If the fourth rung still falls short, the fifth is taken without a check, so
                    // the stored product's Value can be below remainingCost.
                    if (mLastRecomendedProduct.Value < remainingCost)
                    {
                        mLastRecomendedProduct = DRAVATROPurchaseManager.Instance.GetProductDetails(DRAVATROPurchaseManager._2000kItemProductId);
                    }
                }
            }
        }
        // Title and price come from the stored product details, so the message describes the same
        // product that a later purchase call would buy.
        return LocalizedStringBuilder.Instance.VehicleUpgradeRecommend(remainingCost, mLastRecomendedProduct.title, mLastRecomendedProduct.price);
    }

    /// <summary>
    /// Same ladder and stopping rule as the upgrade method; only the localized message differs.
    /// </summary>
    public string GetVehiclePurchaseRecommend(int remainingCost)
    {
        mLastRecomendedProduct = DRAVATROPurchaseManager.Instance.GetProductDetails(DRAVATROPurchaseManager._25kItemProductId);
        if (mLastRecomendedProduct.Value < remainingCost)
        {
            mLastRecomendedProduct = DRAVATROPurchaseManager.Instance.GetProductDetails(DRAVATROPurchaseManager._75kItemProductId);
            if (mLastRecomendedProduct.Value < remainingCost)
            {
                mLastRecomendedProduct = DRAVATROPurchaseManager.Instance.GetProductDetails(DRAVATROPurchaseManager._250kItemProductId);
                if (mLastRecomendedProduct.Value < remainingCost)
                {
                    mLastRecomendedProduct = DRAVATROPurchaseManager.Instance.GetProductDetails(DRAVATROPurchaseManager._750kItemProductId);
                    if (mLastRecomendedProduct.Value < remainingCost)
                    {
                        mLastRecomendedProduct = DRAVATROPurchaseManager.Instance.GetProductDetails(DRAVATROPurchaseManager._2000kItemProductId);
                    }
                }
            }
        }
        return LocalizedStringBuilder.Instance.VehiclePurchaseRecommend(remainingCost, mLastRecomendedProduct.title, mLastRecomendedProduct.price);
    }

    /// <summary>
    /// Same selection as the vehicle methods, formatted with the property purchase message.
    /// </summary>
    public string GetPropertyPurchaseRecomend(int remainingCost)
    {
        mLastRecomendedProduct = DRAVATROPurchaseManager.Instance.GetProductDetails(DRAVATROPurchaseManager._25kItemProductId);
        if (mLastRecomendedProduct.Value < remainingCost)
        {
            mLastRecomendedProduct = DRAVATROPurchaseManager.Instance.GetProductDetails(DRAVATROPurchaseManager._75kItemProductId);
            if (mLastRecomendedProduct.Value < remainingCost)
            {
                mLastRecomendedProduct = DRAVATROPurchaseManager.Instance.GetProductDetails(DRAVATROPurchaseManager._250kItemProductId);
                if (mLastRecomendedProduct.Value < remainingCost)
                {
                    mLastRecomendedProduct = DRAVATROPurchaseManager.Instance.GetProductDetails(DRAVATROPurchaseManager._750kItemProductId);
                    if (mLastRecomendedProduct.Value < remainingCost)
                    {
                        mLastRecomendedProduct = DRAVATROPurchaseManager.Instance.GetProductDetails(DRAVATROPurchaseManager._2000kItemProductId);
                    }
                }
            }
        }
        return LocalizedStringBuilder.Instance.PropertyPurchaseRecommend(remainingCost, mLastRecomendedProduct.title, mLastRecomendedProduct.price);
    }

    /// <summary>
    /// Runs the same five-rung search over the Gold product ids instead of the item ids, so both
    /// the stored product and the message refer to a Gold product.
    /// </summary>
    public string GetNitroPurchaseRecommend(int remainingCost)
    {
        mLastRecomendedProduct = DRAVATROPurchaseManager.Instance.GetProductDetails(DRAVATROPurchaseManager._25GoldProductId);
        if (mLastRecomendedProduct.Value < remainingCost)
        {
            mLastRecomendedProduct = DRAVATROPurchaseManager.Instance.GetProductDetails(DRAVATROPurchaseManager._75GoldProductId);
            if (mLastRecomendedProduct.Value < remainingCost)
            {
                mLastRecomendedProduct = DRAVATROPurchaseManager.Instance.GetProductDetails(DRAVATROPurchaseManager._250GoldProductId);
                if (mLastRecomendedProduct.Value < remainingCost)
                {
                    mLastRecomendedProduct = DRAVATROPurchaseManager.Instance.GetProductDetails(DRAVATROPurchaseManager._750GoldProductId);
                    if (mLastRecomendedProduct.Value < remainingCost)
                    {
                        mLastRecomendedProduct = DRAVATROPurchaseManager.Instance.GetProductDetails(DRAVATROPurchaseManager._2000GoldProductId);
                    }
                }
            }
        }
        return LocalizedStringBuilder.Instance.NitroPurchaseRecommend(remainingCost, mLastRecomendedProduct.title, mLastRecomendedProduct.price);
    }

    public void PurchaseLastRecomendedItem()
    {
        // Buys by the SKU of the stored product, so a Get method must have run first because the
        // field starts null.
        DRAVATROPurchaseManager.Instance.BuyItem(mLastRecomendedProduct.SKU);
    }
}
