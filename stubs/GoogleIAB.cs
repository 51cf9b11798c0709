// A stand-in for the Google Play billing plug-in, not the plug-in: it answers unpaid.
// No purchase is ever confirmed, so it raises no event; the two events are plain delegates
// so that only a test's own call may raise them.
using System;

public class GooglePurchase
{
}

public static class GoogleIABManager
{
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<GooglePurchase> consumePurchaseSucceededEvent;
}

public static class GoogleIAB
{
	public static void init(string publicKey)
	{
	}

	public static void purchaseProduct(string sku)
	{
		Console.WriteLine("billing stand-in: " + sku + " not bought, unpaid");
	}

	// Nothing was ever bought, so nothing is consumed.
	public static void consumeProduct(string sku)
	{
		Console.WriteLine("billing stand-in: " + sku + " not consumed, never bought");
	}
}
