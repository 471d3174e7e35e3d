/*
 * Simulates in-app purchasing with fixed product IDs. InitializeAbstract fills the base class's
 * product inventory, then uses a DelayedInvoke with delay 5f to add prices, values and titles, set
 * the billing and inventory flags, call RestorePurchases and raise the inventory-loaded event.
 * BuyItem does nothing until those flags are set. After that it uses a DelayedInvoke with delay 1f
 * to call onTransactionCompleteSimulation. That method sends the product to the base class's
 * consumable or non-consumable handler, based on the product's isConsumable flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class SimulationPurchase : DRAVATROPurchaseManager
{

    public SimulationPurchase ()
    {

    }

    override public void BuyItem(string aProductId)
    {
        // A purchase requested before the delayed inventory setup has run is dropped without any
        // event, because mInventoryLoaded and mBillingSupported only become true inside that
        // callback.
        if (!mInitialized || !mInventoryLoaded || !mBillingSupported)
        {
            return;
        }
        // The product ID is captured by the lambda and checked only when the callback runs. An ID
        // that is not in mProductInventory makes the dictionary indexer there throw
        // KeyNotFoundException.
        new DelayedInvoke(DRAVATROSingleManager<GameLoader>.Instance, 1f,()=>{
            onTransactionCompleteSimulation(aProductId);
        });
    }

    override public void RestorePurchases()
    {
        // Only the guard exists here, so restoring has no effect in the simulation. The inventory
        // callback still calls this after it sets both flags.
        if (!mInitialized || !mBillingSupported)
        {
            return;
        }
    }

    override protected void InitializeAbstract()
    {
        // The ID fields must be set before the Add calls below, because they become the dictionary
        // keys.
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

        // A new dictionary replaces any earlier inventory. Dictionary.Add throws on a duplicate
        // key, so two ID fields with the same string would stop initialization here. The currency
        // and key items are built with true, and the last four items with false.
        mProductInventory = new Dictionary<string, ProductDetails>();
        mProductInventory.Add(_25kItemProductId, new ProductDetails(true));
        mProductInventory.Add(_75kItemProductId, new ProductDetails(true));
        mProductInventory.Add(_250kItemProductId, new ProductDetails(true));
        mProductInventory.Add(_750kItemProductId, new ProductDetails(true));
        mProductInventory.Add(_2000kItemProductId, new ProductDetails(true));

        mProductInventory.Add(_25GoldProductId, new ProductDetails(true));
        mProductInventory.Add(_75GoldProductId, new ProductDetails(true));
        mProductInventory.Add(_250GoldProductId, new ProductDetails(true));
        mProductInventory.Add(_750GoldProductId, new ProductDetails(true));
        mProductInventory.Add(_2000GoldProductId, new ProductDetails(true));

        mProductInventory.Add(_keyItemPoductID, new ProductDetails(true));

        mProductInventory.Add(_cashDoublerItemProductId, new ProductDetails(false));
        mProductInventory.Add(_removeAdsItemProductId, new ProductDetails(false));
        mProductInventory.Add(_extraLifeItemProductId, new ProductDetails(false));
        mProductInventory.Add(_starterKit, new ProductDetails(false));

        // Fifteen entries were just added, so this check always passes and the delayed setup is
        // always scheduled.
        if (mProductInventory.Count != 0)
        {
            new DelayedInvoke(DRAVATROSingleManager<DRAVATROStringKeys>.Instance, 5f, () => { 
            // Each key is compared against the ID fields in order. The first match sets that
            // product's price, amount and title, so every one of the fifteen keys gets its own
            // values.
            List<string> aKeys = new List<string>(mProductInventory.Keys);
            for (int i = 0; i < aKeys.Count; i++)
            {
                if (aKeys[i] == _25kItemProductId)
                {
                    mProductInventory[aKeys[i]].price = "TRY 7.99";
                    mProductInventory[aKeys[i]].Value = 25000;
                    mProductInventory[aKeys[i]].title = "25000 CASH";
                }
                else if (aKeys[i] == _75kItemProductId)
                {
                    mProductInventory[aKeys[i]].price = "TRY 15.99";
                    mProductInventory[aKeys[i]].Value = 75000;
                    mProductInventory[aKeys[i]].title = "75000 CASH";
                }
                else if (aKeys[i] == _250kItemProductId)
                {
                    mProductInventory[aKeys[i]].price = "TRY 31.99";
                    mProductInventory[aKeys[i]].Value = 250000;
                    mProductInventory[aKeys[i]].title = "250000 CASH";
                }
                else if (aKeys[i] == _750kItemProductId)
                {
                    mProductInventory[aKeys[i]].price = "TRY 63.99";
                    mProductInventory[aKeys[i]].Value = 750000;
                    mProductInventory[aKeys[i]].title = "750000 CASH";
                }
                else if (aKeys[i] == _2000kItemProductId)
                {
                    mProductInventory[aKeys[i]].price = "TRY 119.99";
                    mProductInventory[aKeys[i]].Value = 2500000;
                    mProductInventory[aKeys[i]].title = "2500000 CASH";
                }
                else if (aKeys[i] == _25GoldProductId)
                {
                    mProductInventory[aKeys[i]].price = "TRY 7.99";
                    mProductInventory[aKeys[i]].Value = 25;
                    mProductInventory[aKeys[i]].title = "25 GOLD";
                }
                else if (aKeys[i] == _75GoldProductId)
                {
                    mProductInventory[aKeys[i]].price = "TRY 15.99";
                    mProductInventory[aKeys[i]].Value = 75;
                    mProductInventory[aKeys[i]].title = "75 GOLD";
                }
                else if (aKeys[i] == _250GoldProductId)
                {
                    mProductInventory[aKeys[i]].price = "TRY 31.99";
                    mProductInventory[aKeys[i]].Value = 250;
                    mProductInventory[aKeys[i]].title = "250 GOLD";
                }
                else if (aKeys[i] == _750GoldProductId)
                {
                    mProductInventory[aKeys[i]].price = "TRY 63.99";
                    mProductInventory[aKeys[i]].Value = 750;
                    mProductInventory[aKeys[i]].title = "750 GOLD";
                }
                else if (aKeys[i] == _2000GoldProductId)
                {
                    mProductInventory[aKeys[i]].price = "TRY 119.99";
                    mProductInventory[aKeys[i]].Value = 2500;
                    mProductInventory[aKeys[i]].title = "2500 GOLD";
                }
                else if (aKeys[i] == _keyItemPoductID)
                {
                    mProductInventory[aKeys[i]].price = "TRY 7.99";
                    mProductInventory[aKeys[i]].Value = 1;
                    mProductInventory[aKeys[i]].title = "KEY";
                }
                else if (aKeys[i] == _cashDoublerItemProductId)
                {
                    mProductInventory[aKeys[i]].price = "TRY 7.99";
                    // The four items built with false get distinct negative Values (-1 to -4)
                    // instead of an amount of cash or gold.
                    mProductInventory[aKeys[i]].Value = -1;
                    mProductInventory[aKeys[i]].title = "CASH DOUBLER";
                }
                else if (aKeys[i] == _removeAdsItemProductId)
                {
                    mProductInventory[aKeys[i]].price = "TRY 7.99";
                    mProductInventory[aKeys[i]].Value = -2;
                    mProductInventory[aKeys[i]].title = "REMOVE ADS";
                }
                else if (aKeys[i] == _extraLifeItemProductId)
                {
                    mProductInventory[aKeys[i]].price = "TRY 7.99";
                    mProductInventory[aKeys[i]].Value = -3;
                    mProductInventory[aKeys[i]].title = "EXTRA LIFE";
                }
                else if (aKeys[i] == _starterKit)
                {
                    mProductInventory[aKeys[i]].price = "TRY 15.99";
                    mProductInventory[aKeys[i]].Value = -4;
                    mProductInventory[aKeys[i]].title = "STARTER KIT";
                }

                // These fields are set for every key, whichever branch matched. For example, "key"
                // ends with SKU "key", description "desc key", priceAmountMicros -1 and currency
                // "TRY".
                mProductInventory[aKeys[i]].SKU = aKeys[i];
                mProductInventory[aKeys[i]].description = "desc " + aKeys[i];
                mProductInventory[aKeys[i]].priceAmountMicros = -1;
                mProductInventory[aKeys[i]].priceCurrencyCode = "TRY";
                mProductInventory[aKeys[i]].Valid = true;
            }

                // The flags are set only after every entry has been filled in, so BuyItem cannot
                // start a purchase against a product that has no price or title yet.
                mBillingSupported = true;

                mInventoryLoaded = true;

                // mInventoryLoaded was set to true on the line above, so RestorePurchases is
                // always called here.
                if (mInventoryLoaded)
                    RestorePurchases();

            // Listeners are told the inventory is loaded only after prices are filled and the
            // restore call has returned.
            ThrowOnInventoryLoadedEvent(mInventoryLoaded);
            });
        }
    }

    protected void onTransactionCompleteSimulation (string productId)
    {
        // isSuccess is fixed at true, so every simulated purchase is handed to one of the purchase
        // handlers below.
        bool isSuccess = true;

        if (isSuccess)
        {
            // The branch depends on the isConsumable flag stored in the product's entry in the
            // inventory.
            if (mProductInventory[productId].isConsumable)
            {
                handleConsumablePurchasedProduct(productId);
            }
            else
            {
                // The second argument passed for non-consumable purchases here is false.
                handleNonConsumablePurchasedProduct(productId, false);
            }
        }
        else
        {
            ThrowOnProductPurchaseFailedEvent();
        }
    }
}
