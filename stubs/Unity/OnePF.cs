// Stand-in for OnePF, the OpenIAB billing plug-in: a plain replacement that answers unpaid.
// init says billing is supported; every purchase fails. Nothing here raises purchaseSucceededEvent.
using System;
using System.Collections.Generic;

namespace OnePF
{
	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public class Options
	{
		public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
	}

	public class Purchase
	{
		public string Sku;
	}

	public static class OpenIABEventManager
	{
		public static event Action billingSupportedEvent, restoreSucceededEvent;
		public static event Action<string> billingNotSupportedEvent, consumePurchaseFailedEvent, transactionRestoredEvent, restoreFailedEvent;
		public static event Action<Purchase> purchaseSucceededEvent, consumePurchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;

		internal static void BillingSupported() { billingSupportedEvent?.Invoke(); }
		internal static void PurchaseFailed(int errorCode, string error) { purchaseFailedEvent?.Invoke(errorCode, error); }
	}

	public static class OpenIAB
	{
		public static void mapSku(string sku, string storeName, string storeSku) { }
		/// <summary>
		/// Here init raises billingSupportedEvent at once, inside the call, and mapSku and
		/// queryInventory do nothing; the real plug-in records SKU mappings and answers init
		/// asynchronously.
		/// </summary>
		public static void init(Options options) { OpenIABEventManager.BillingSupported(); }
		public static void queryInventory(string[] skus) { }
		public static void purchaseProduct(string sku) { OpenIABEventManager.PurchaseFailed(-1005, "not paid: " + sku); }
	}
}
