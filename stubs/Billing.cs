// Stand-ins for the billing plug-ins, Google Play's (IABAndroid) and Amazon's (AmazonIAP). Billing is not
// rebuilt: each request is logged and answered unpaid; nothing here can mark a product bought.
using UnityEngine;

public class IABAndroid
{
	public static void init(string publicKey)
	{
		Debug.Log("IABAndroid.init");
	}

	public static void restoreTransactions()
	{
		Debug.Log("IABAndroid.restoreTransactions: nothing bought");
	}

	public static void purchaseProduct(string productId)
	{
		Debug.Log("IABAndroid.purchaseProduct " + productId + ": unpaid");
	}

	public static void stopBillingService()
	{
		Debug.Log("IABAndroid.stopBillingService");
	}
}

public class AmazonIAP
{
	public static void initiateItemDataRequest(string[] skus)
	{
		Debug.Log("AmazonIAP.initiateItemDataRequest " + string.Join(" ", skus));
	}

	public static void initiatePurchaseRequest(string sku)
	{
		Debug.Log("AmazonIAP.initiatePurchaseRequest " + sku + ": unpaid");
	}
}
