// Stand-in for the store's billing plug-in, which can't be had here: every purchase goes unpaid, so it
// never calls back success_purchase.
using System;

public class PurchaseInfo
{
	public string productId;
}

public class AndroidPurchases
{
	public static void PurchaseItem(string productId) { Console.WriteLine("purchase " + productId + " not paid"); }
}
