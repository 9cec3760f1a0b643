/*
 * Loads the Android store on Awake and credits in-game Cash when a consumable pack purchase
 * succeeds. Billing events are subscribed while the object is enabled. A successful purchase adds
 * the pack's amount to the PlayerPrefs Cash integer and then consumes the product.
 */
using UnityEngine;

public class PurchaseManager : MonoBehaviour
{
	void Awake()
	{		
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.LoadStore();
	}

	void PurchaseSuccessful (string productSKU)
	{	
		// Unknown SKUs match no case and leave Cash unchanged. Example: 110kcash_2 with Cash at
		// 5000 stores 115000.
		switch (productSKU)
		{
			case "50kcash_1":
				PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") + 50000);
				break;
				
			case "110kcash_2":
				PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") + 110000);
				break;
				
			case "220kcash_3":
				PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") + 220000);
				break;
				
			case "330kcash_4":
				PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") + 330000);
				break;
			
			case "450kcash_5":
				PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") + 450000);
				break;

			case "600kcash_5":
				PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") + 600000);
				break;
		}
	}

	void PurchaseFailed (string productSKU)
	{
		
	}
	
	void ConnectionSuccessful ()
	{
		
	}
	
	void ConnectionFailed ()
	{
		
	}

	/// <summary>
	/// Handlers are attached only while enabled, so a purchase that completes while the object is
	/// disabled is not credited here.
	/// </summary>
	void OnEnable()
	{
		AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
		AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
		AndroidInAppPurchaseManager.ActionBillingSetupFinished+= OnBillingConnected;
	}
	
	void OnDisable()
	{
		AndroidInAppPurchaseManager.ActionProductPurchased -= OnProductPurchased;
		AndroidInAppPurchaseManager.ActionProductConsumed -= OnProductConsumed;
		AndroidInAppPurchaseManager.ActionBillingSetupFinished-= OnBillingConnected;
	}

	void OnBillingConnected(BillingResult result)
	{
		// Unsubscribes itself, so only the first billing setup result is handled.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
		
		if (result.isSuccess)
			ConnectionSuccessful ();

		else
			ConnectionFailed ();
	}


	/// <summary>
	/// Starts the store purchase flow; the outcome arrives later through OnProductPurchased.
	/// </summary>
	public static void Purchase (string productSKU)
	{
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase(productSKU);
	}

	void Consume (string productSKU)
	{		
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.Consume(productSKU);
	}

	void OnProductPurchased(BillingResult result)
	{
		if (result.isSuccess)
		{
			PurchaseSuccessful (result.purchase.SKU);
			// Consuming after crediting lets Google Play sell the same consumable SKU again.
			Consume(result.purchase.SKU);
		}

		else
			PurchaseFailed (result.purchase.SKU);
	}

	void OnProductConsumed(BillingResult result)
	{
		if(result.isSuccess)
		{
		}
	}
}
