// Stand-in for the Google Play billing plug-in. It answers as a store where nothing has been paid:
// init reports billing supported, queryInventory returns the asked products and no purchases,
// purchaseProduct and consumeProduct fail. No key is checked or made.
using System;
using System.Collections.Generic;
using Prime31;
using UnityEngine;

public static class GoogleIAB
{
    public static void init(string publicKey)
    {
        // publicKey is not used, and the supported event is raised at once inside this call, while
        // the real plug-in answers later through its native callback once the store has replied.
        GoogleIABManager.Raise(GoogleIABManager.billingSupportedEvent);
    }

    public static void queryInventory(string[] skus)
    {
        var products = new List<GoogleSkuInfo>();
        foreach (string sku in skus) products.Add(new GoogleSkuInfo { productId = sku, title = sku, price = "" });
        GoogleIABManager.queryInventorySucceededEvent?.Invoke(new List<GooglePurchase>(), products);
    }

    public static void purchaseProduct(string sku) { purchaseProduct(sku, ""); }

    public static void purchaseProduct(string sku, string developerPayload)
    {
        GoogleIABManager.purchaseFailedEvent?.Invoke("Purchase of " + sku + " was not paid");
    }

    public static void consumeProduct(string sku)
    {
        GoogleIABManager.consumePurchaseFailedEvent?.Invoke(sku + " is not owned");
    }
}

public static class GoogleIABManager
{
    public static Action billingSupportedEvent;
    public static Action<string> billingNotSupportedEvent;
    public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static Action<string> queryInventoryFailedEvent;
    public static Action<string, string> purchaseCompleteAwaitingVerificationEvent;
    public static Action<GooglePurchase> purchaseSucceededEvent;
    public static Action<string> purchaseFailedEvent;
    public static Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static Action<string> consumePurchaseFailedEvent;

    internal static void Raise(Action e) { if (e != null) e(); }
}

namespace Prime31
{
    public class GooglePurchase
    {
        public string productId;
        public string orderId;
        public override string ToString() { return "<GooglePurchase> productId: " + productId; }
    }

    public class GoogleSkuInfo
    {
        public string productId;
        public string title;
        public string price;
    }

    public static class Utils
    {
        public static void logObject(object obj)
        {
            Debug.Log(System.Text.Json.JsonSerializer.Serialize(obj, new System.Text.Json.JsonSerializerOptions { IncludeFields = true }));
        }
    }
}
