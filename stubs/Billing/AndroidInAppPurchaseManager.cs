// Stand-in for the Google Play billing plug-in. The store connects, but every purchase is answered
// unpaid: nothing here can make a purchase paid.
using System;
using UnityEngine;

public class GooglePurchaseTemplate
{
    public string SKU;
}

public class BillingResult
{
    public bool isSuccess { get; }
    public GooglePurchaseTemplate purchase { get; }

    public BillingResult(bool isSuccess, string sku)
    {
        this.isSuccess = isSuccess;
        purchase = new GooglePurchaseTemplate { SKU = sku };
    }
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
    public static event Action<BillingResult> ActionProductPurchased = delegate { };
    public static event Action<BillingResult> ActionProductConsumed = delegate { };
    public static event Action<BillingResult> ActionBillingSetupFinished = delegate { };

    /// <summary>
    /// Setup succeeds at once here, while real Google Play billing setup can fail where billing is
    /// unavailable.
    /// </summary>
    public void LoadStore() => ActionBillingSetupFinished(new BillingResult(true, null));

    public void Purchase(string sku)
    {
        Console.WriteLine("Billing: " + sku + " not paid");
        ActionProductPurchased(new BillingResult(false, sku));
    }

    public void Consume(string sku)
    {
        Console.WriteLine("Billing: " + sku + " consumed");
        ActionProductConsumed(new BillingResult(true, sku));
    }
}
