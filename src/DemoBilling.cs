using UnityEngine;
using OnePF;

public class DemoBilling : MonoBehaviour
{
	public ShopItem Coins;


	public const string googleKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	
	// SKU (Stock Keeping Unit) is the uniqueid of item you are about to sell in Google Play
	public string SKU = "no_ads";
	
	
	private void Awake ()
	{
		// Listen to all events for illustration purposes
		OpenIABEventManager.billingSupportedEvent += OnBillingSupported;
		OpenIABEventManager.billingNotSupportedEvent += OnBillingNotSupported;
		OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceded;
		OpenIABEventManager.purchaseFailedEvent += OnPurchaseFailed;
		OpenIABEventManager.consumePurchaseSucceededEvent += OnConsumePurchaseSucceeded;
		OpenIABEventManager.consumePurchaseFailedEvent += OnConsumePurchaseFailed;
		
		// These events are not supported by OpenIAB, although it's easy to implement them by yourself :)
		OpenIABEventManager.transactionRestoredEvent += OnTransactionRestored;
		OpenIABEventManager.restoreSucceededEvent += OnRestoreSucceeded;
		OpenIABEventManager.restoreFailedEvent += OnRestoreFailed;
	}
	
	private void OnDestroy()
	{
		// Remove all event handlers
		OpenIABEventManager.billingSupportedEvent -= OnBillingSupported;
		OpenIABEventManager.billingNotSupportedEvent -= OnBillingNotSupported;
		OpenIABEventManager.purchaseSucceededEvent -= OnPurchaseSucceded;
		OpenIABEventManager.purchaseFailedEvent -= OnPurchaseFailed;
		OpenIABEventManager.consumePurchaseSucceededEvent -= OnConsumePurchaseSucceeded;
		OpenIABEventManager.consumePurchaseFailedEvent -= OnConsumePurchaseFailed;
		
		// These events are not supported by OpenIAB (it's easy to implement them by yourself :))
		OpenIABEventManager.transactionRestoredEvent -= OnTransactionRestored;
		OpenIABEventManager.restoreSucceededEvent -= OnRestoreSucceeded;
		OpenIABEventManager.restoreFailedEvent -= OnRestoreFailed;
	}
	
	// Use this for initialization
	void Start ()
	{
		
		OpenIAB.mapSku(SKU, OpenIAB_Android.STORE_GOOGLE, SKU);

		
		Options options = new Options();

		options.storeKeys.Add(OpenIAB_Android.STORE_GOOGLE, googleKey);
		
		OpenIAB.init(options);
	}
	
	
	private void OnMouseDown()
	{
		OpenIAB.purchaseProduct(SKU);
	}
	
	
	// Billing supported
	private void OnBillingSupported()
	{
		Debug.Log("Billing is supported");
		OpenIAB.queryInventory(new string[]{SKU});
	}
	
	private void OnBillingNotSupported(string error)
	{
		Debug.Log("Billing not supported: " + error);
	}
	
	private void OnQueryInventoryFailed(string error)
	{
		Debug.Log("Query inventory failed: " + error);		
	}
	
	
	private void OnPurchaseSucceded(OnePF.Purchase purchase)
	{

		if (purchase.Sku == SKU)
		{ 
			Coins.Cursed();
		}
	}
	
	private void OnPurchaseFailed(int errorCode, string error)
	{
		Debug.Log("Purchase failed: " + error);		
	}
	
	private void OnConsumePurchaseSucceeded(OnePF.Purchase purchase)
	{
		Debug.Log("Consume purchase succeded: " + purchase.ToString());		
	}
	
	private void OnConsumePurchaseFailed(string error)
	{
		Debug.Log("Consume purchase failed: " + error);		
	}
	
	private void OnTransactionRestored(string sku)
	{
		Debug.Log("Transaction restored: " + sku);
	}
	
	
	// Restore handlers
	
	private void OnRestoreSucceeded()
	{
		Debug.Log("Transactions restored successfully");		
	}
	
	private void OnRestoreFailed(string error)
	{
		Debug.Log("Transaction restore failed: " + error);
	}
}
