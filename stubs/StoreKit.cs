// Stand-in for the StoreKit billing plug-in, not the plug-in itself: there is no store here, so it
// answers unpaid. A purchase is only asked for, and none is ever completed or credited.
using UnityEngine;

public class StoreKitTransaction
{
}

public class StoreKitBinding
{
	public static void purchaseProduct(string productIdentifier, int quantity)
	{
		Host.events.Add("purchase asked " + productIdentifier + ", unpaid");
	}
}
