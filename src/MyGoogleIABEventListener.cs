/*
 * Connects Prime31 Google Play billing events to the game for as long as this component is
 * enabled: OnEnable subscribes a handler to each manager event and OnDisable removes the same set.
 * When billing is reported as supported, it asks for inventory on a fixed list of product ids; the
 * inventory result is only logged. A successful purchase is mapped from its product id to a short
 * code, passed to GameEngine.PurchaseCorns, and then consumed. A failed purchase sends the code
 * FAIL to the same method. Verification, consume results and the other failure events are only
 * logged.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;

using System.Collections.Generic;
using Prime31;

public class MyGoogleIABEventListener : MonoBehaviour
{


    // Listens to all the events.  All event listeners MUST be removed before this object is disposed!
    void OnEnable()
    {
        // Listen to all events for illustration purposes
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    /// <summary>
    /// Must unsubscribe exactly the handlers added in OnEnable. The manager events are static, so a
    /// handler left attached would keep this component referenced and keep calling it after it is
    /// disabled or destroyed.
    /// </summary>
    void OnDisable()
    {
        // Remove all event handlers
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }


    /// <summary>
    /// The inventory query runs only after the manager reports that billing is supported. This list
    /// holds the same fifteen ids that purchaseSucceededEvent matches, so keep the two in step when
    /// adding or removing a product.
    /// </summary>
    void billingSupportedEvent()
    {
        Debug.Log(GetType() + "billingSupportedEvent");
        string[] skus = { "geniesjewels_2000coins", "geniesjewels_5000coins", "geniesjewels_12000coins",
            "geniesjewels_21000coins", "geniesjewels_32000coins", "geniesjewels_45000coins",
            "geniesjewels_99999coins", "geniesjewels_199999coins", "geniesjewels_399999coins", "geniesjewels_599999coins",
            "geniesjewels_2min", "geniesjewels_5min", "geniesjewels_removead" , "geniesjewels_package1" , "geniesjewels_package2" };
        GoogleIAB.queryInventory(skus);
    }


    void billingNotSupportedEvent(string error)
    {
        Debug.Log(GetType() + "billingNotSupportedEvent: " + error);
    }

    /// <summary>
    /// Nothing from the query is stored or passed to the game. Prices and titles only reach the
    /// log, one group of three lines per SKU, indexed from zero.
    /// </summary>
    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(GetType() + string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));

        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);
        for (int i = 0; i < skus.Count; i++)
        {
            Debug.Log(GetType() + " sku[" + i + "].productId=" + skus[i].productId);
            Debug.Log(GetType() + " sku[" + i + "].title=" + skus[i].title);
            Debug.Log(GetType() + " sku[" + i + "].price=" + skus[i].price);
        }
    }


    void queryInventoryFailedEvent(string error)
    {
        Debug.Log(GetType() + "queryInventoryFailedEvent: " + error);
    }


    /// <summary>
    /// Only logs the purchase data and signature. The signature is not checked here, and crediting
    /// happens in purchaseSucceededEvent.
    /// </summary>
    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        Debug.Log(GetType() + "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
    }


    /// <summary>
    /// Each product id is tested in its own if, not else-if. The ids are distinct, so at most one
    /// branch runs. For example, an id ending in 12000coins calls PurchaseCorns("12000C") and then
    /// consumeProduct with that same id. The game is credited before the consume request is sent.
    /// An id outside these fifteen is neither credited nor consumed.
    /// </summary>
    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log(GetType() + "purchaseSucceededEvent: " + purchase);

        if (purchase.productId.Equals("geniesjewels_2000coins"))
        {
            GameEngine.GetInstance().PurchaseCorns("2000C");
            GoogleIAB.consumeProduct("geniesjewels_2000coins");
        }

        if (purchase.productId.Equals("geniesjewels_5000coins"))
        {
            GameEngine.GetInstance().PurchaseCorns("5000C");
            GoogleIAB.consumeProduct("geniesjewels_5000coins");
        }

        if (purchase.productId.Equals("geniesjewels_12000coins"))
        {
            GameEngine.GetInstance().PurchaseCorns("12000C");
            GoogleIAB.consumeProduct("geniesjewels_12000coins");
        }

        if (purchase.productId.Equals("geniesjewels_21000coins"))
        {
            GameEngine.GetInstance().PurchaseCorns("21000C");
            GoogleIAB.consumeProduct("geniesjewels_21000coins");
        }

        if (purchase.productId.Equals("geniesjewels_32000coins"))
        {
            GameEngine.GetInstance().PurchaseCorns("32000C");
            GoogleIAB.consumeProduct("geniesjewels_32000coins");
        }

        if (purchase.productId.Equals("geniesjewels_45000coins"))
        {
            GameEngine.GetInstance().PurchaseCorns("45000C");
            GoogleIAB.consumeProduct("geniesjewels_45000coins");
        }

        if (purchase.productId.Equals("geniesjewels_99999coins"))
        {
            GameEngine.GetInstance().PurchaseCorns("99999C");
            GoogleIAB.consumeProduct("geniesjewels_99999coins");
        }

        if (purchase.productId.Equals("geniesjewels_199999coins"))
        {
            GameEngine.GetInstance().PurchaseCorns("199999C");
            GoogleIAB.consumeProduct("geniesjewels_199999coins");
        }

        if (purchase.productId.Equals("geniesjewels_399999coins"))
        {
            GameEngine.GetInstance().PurchaseCorns("399999C");
            GoogleIAB.consumeProduct("geniesjewels_399999coins");
        }

        if (purchase.productId.Equals("geniesjewels_599999coins"))
        {
            GameEngine.GetInstance().PurchaseCorns("599999C");
            GoogleIAB.consumeProduct("geniesjewels_599999coins");
        }

        // The time and ad-removal products use word codes instead of a coin amount with a C
        // suffix. They are consumed in the same way as the coin packs.
        if (purchase.productId.Equals("geniesjewels_2min"))
        {
            GameEngine.GetInstance().PurchaseCorns("2MIN");
            GoogleIAB.consumeProduct("geniesjewels_2min");
        }

        if (purchase.productId.Equals("geniesjewels_5min"))
        {
            GameEngine.GetInstance().PurchaseCorns("5MIN");
            GoogleIAB.consumeProduct("geniesjewels_5min");
        }

        if (purchase.productId.Equals("geniesjewels_removead"))
        {
            GameEngine.GetInstance().PurchaseCorns("REMOVEAD");
            GoogleIAB.consumeProduct("geniesjewels_removead");
        }


        // The two packages pass the mixed-case codes Pack1 and Pack2. PurchaseCorns has to match
        // these codes exactly as written.
        if (purchase.productId.Equals("geniesjewels_package1"))
        {
            GameEngine.GetInstance().PurchaseCorns("Pack1");
            GoogleIAB.consumeProduct("geniesjewels_package1");
        }


        if (purchase.productId.Equals("geniesjewels_package2"))
        {
            GameEngine.GetInstance().PurchaseCorns("Pack2");
            GoogleIAB.consumeProduct("geniesjewels_package2");
        }



    }


    /// <summary>
    /// The failure goes through the same PurchaseCorns entry point as successful purchases, using
    /// the code FAIL. The error text itself is only logged.
    /// </summary>
    void purchaseFailedEvent(string error)
    {
        Debug.Log(GetType() + "purchaseFailedEvent: " + error);
        GameEngine.GetInstance().PurchaseCorns("FAIL");
    }


    /// <summary>
    /// The game was already credited before consumeProduct was called, so a consume success or
    /// failure is only logged and does not change what the player received.
    /// </summary>
    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log(GetType() + "consumePurchaseSucceededEvent: " + purchase);
    }


    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log(GetType() + "consumePurchaseFailedEvent: " + error);
    }
}
