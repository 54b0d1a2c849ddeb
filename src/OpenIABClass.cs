/*
 * Connects the OpenIAB billing plugin to the game's saved state through the single component
 * stored in instance. Start maps each of the seven product ids to the same SKU on Google, SlideME
 * and iOS, then calls Initialize. BuyIAP and RestoreIAPS only start a store request and open the
 * loading popup. Results arrive later through the plugin events that OnEnable subscribes and
 * OnDisable removes. The handlers write ownership flags and hint counts into Globals, consume hint
 * packs so they can be bought again, close the loading screen and save.
 */
using UnityEngine;
using OnePF;

public class OpenIABClass : MonoBehaviour
{
	private const string SLIDE_ME = "SlideME";

	/// <summary>
	/// Product ids. Each one is also used as the store SKU on every mapped store, and the same
	/// constants are the case labels in the purchase and restore switches.
	/// </summary>
	public const string hints5 		= "hints_5";
	public const string hints15     = "hints_15";
	public const string hints25     = "hints_25";
	public const string all_palettes = "all_palettes";
	public const string levelpack_4  = "levelpack_4";
	public const string levelpack_5  = "levelpack_5";
	public const string premium_app = "premium_app";

	/// <summary>
	/// Set in Awake. SettingScreen and StoreScreen reach billing through it, so it stays null until
	/// this component has awoken.
	/// </summary>
	public static OpenIABClass instance;
	/// <summary>
	/// Becomes true only when the plugin raises billingSupportedEvent, and nothing here sets it
	/// back to false.
	/// </summary>
	private bool _isInitialized = false;

	void OnEnable()
	{
		// The same handlers are removed in OnDisable, so a disabled object gets no billing
		// callbacks and re-enabling it does not add a second copy.
		OpenIABEventManager.billingSupportedEvent 		+= OnBillingSupported;
		OpenIABEventManager.billingNotSupportedEvent 	+= OnBillingNotSupported;
		OpenIABEventManager.queryInventorySucceededEvent 	+= OnQueryInventorySucceeded;
		OpenIABEventManager.queryInventoryFailedEvent 	+= OnQueryInventoryFailed;
		OpenIABEventManager.purchaseSucceededEvent 		+= OnPurchaseSucceded;
		OpenIABEventManager.purchaseFailedEvent 		+= OnPurchaseFailed;
		OpenIABEventManager.consumePurchaseSucceededEvent 	+= OnConsumePurchaseSucceeded;
		OpenIABEventManager.consumePurchaseFailedEvent 		+= OnConsumePurchaseFailed;
		OpenIABEventManager.transactionRestoredEvent 	+= OnTransactionRestored;
		OpenIABEventManager.restoreSucceededEvent 		+= OnRestoreSucceeded;
		OpenIABEventManager.restoreFailedEvent 			+= OnRestoreFailed;
	}

	void OnDisable()
	{
		OpenIABEventManager.billingSupportedEvent 		-= OnBillingSupported;
		OpenIABEventManager.billingNotSupportedEvent 	-= OnBillingNotSupported;
		OpenIABEventManager.queryInventorySucceededEvent 	-= OnQueryInventorySucceeded;
		OpenIABEventManager.queryInventoryFailedEvent 	-= OnQueryInventoryFailed;
		OpenIABEventManager.purchaseSucceededEvent 		-= OnPurchaseSucceded;
		OpenIABEventManager.purchaseFailedEvent 		-= OnPurchaseFailed;
		OpenIABEventManager.consumePurchaseSucceededEvent 	-= OnConsumePurchaseSucceeded;
		OpenIABEventManager.consumePurchaseFailedEvent 		-= OnConsumePurchaseFailed;
		OpenIABEventManager.transactionRestoredEvent 	-= OnTransactionRestored;
		OpenIABEventManager.restoreSucceededEvent 		-= OnRestoreSucceeded;
		OpenIABEventManager.restoreFailedEvent 			-= OnRestoreFailed;
	}

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		// All mappings are made before Initialize runs at the end of Start, so init already has
		// the full SKU table.
		OpenIAB.mapSku(hints5, OpenIAB_Android.STORE_GOOGLE, hints5);
		OpenIAB.mapSku(hints15, OpenIAB_Android.STORE_GOOGLE, hints15);
		OpenIAB.mapSku(hints25, OpenIAB_Android.STORE_GOOGLE, hints25);
		OpenIAB.mapSku(all_palettes, OpenIAB_Android.STORE_GOOGLE, all_palettes);
		OpenIAB.mapSku(levelpack_4, OpenIAB_Android.STORE_GOOGLE, levelpack_4);
		OpenIAB.mapSku(levelpack_5, OpenIAB_Android.STORE_GOOGLE, levelpack_5);
		OpenIAB.mapSku(premium_app, OpenIAB_Android.STORE_GOOGLE, premium_app);
		
		OpenIAB.mapSku(hints5, SLIDE_ME, hints5);
		OpenIAB.mapSku(hints15, SLIDE_ME, hints15);
		OpenIAB.mapSku(hints25, SLIDE_ME, hints25);
		OpenIAB.mapSku(all_palettes, SLIDE_ME, all_palettes);
		OpenIAB.mapSku(levelpack_4, SLIDE_ME, levelpack_4);
		OpenIAB.mapSku(levelpack_5, SLIDE_ME, levelpack_5);
		OpenIAB.mapSku(premium_app, SLIDE_ME, premium_app);
		
		OpenIAB.mapSku(hints5, OpenIAB_iOS.STORE, hints5);
		OpenIAB.mapSku(hints15, OpenIAB_iOS.STORE, hints15);
		OpenIAB.mapSku(hints25, OpenIAB_iOS.STORE, hints25);
		OpenIAB.mapSku(all_palettes, OpenIAB_iOS.STORE, all_palettes);
		OpenIAB.mapSku(levelpack_4, OpenIAB_iOS.STORE, levelpack_4);
		OpenIAB.mapSku(levelpack_5, OpenIAB_iOS.STORE, levelpack_5);
		OpenIAB.mapSku(premium_app, OpenIAB_iOS.STORE, premium_app);
		Initialize();
	}

	public void Initialize()
	{
		var options = new Options();
		// Timeouts are in milliseconds: 20 s for an inventory check and 10 s for store discovery.
		// With checkInventory off, this class reads ownership back only through the query in
		// RestoreIAPS. VERIFY_SKIP makes the plugin skip purchase verification.
		options.checkInventoryTimeoutMs = 20000;
		options.discoveryTimeoutMs 		= 10000;
		options.checkInventory 			= false;
		options.verifyMode 				= OptionsVerifyMode.VERIFY_SKIP;
		options.prefferedStoreNames 	= new[] { OpenIAB_Android.STORE_GOOGLE, OpenIAB_Android.STORE_AMAZON, OpenIAB_Android.STORE_SAMSUNG };
		
		OpenIAB.init(options);
	}

	public void BuyIAP(string sku)
	{
		// If billingSupportedEvent has not arrived yet, init is requested again. The purchase or
		// query is still sent straight after, without waiting for that event.
		if (!_isInitialized) 
		{
			Initialize();
		}
		OpenIAB.purchaseProduct(sku, string.Empty);

		// The loading popup is opened only when none is showing. The purchase, inventory and
		// restore success and failure handlers close it again.
		if(LoadingScreen.instance == null) 
		{
			UIManager.instance.OpenPopUp(UIManager.Window.LoadingScreen);
		}
	}

	public void RestoreIAPS()
	{
		if (!_isInitialized) 
		{
			Initialize();
		}
		// Restoring is done by querying the inventory for all seven SKUs, so the result comes back
		// through OnQueryInventorySucceeded or OnQueryInventoryFailed.
		OpenIAB.queryInventory(new[]{hints5, hints15, hints25, all_palettes, levelpack_4, levelpack_5, premium_app});

		if(LoadingScreen.instance == null) 
		{
			UIManager.instance.OpenPopUp(UIManager.Window.LoadingScreen);
		}
	}
	// event handlers below

	
	void OnBillingSupported () {
		// Marks billing as ready, so BuyIAP and RestoreIAPS stop calling Initialize again.
		_isInitialized = true;
		Debug.Log("billingSupportedEvent");
	}

	void OnBillingNotSupported (string error) {
		Debug.Log("billingNotSupportedEvent: " + error);
	}

	void OnQueryInventorySucceeded (Inventory inventory) {
		if(LoadingScreen.instance != null) 
		{
			LoadingScreen.instance.CloseLoading();
		}
		Debug.Log("queryInventorySucceededEvent: " + inventory);
		// For the four non-consumable products, each flag in Globals is set to whether a purchase
		// is present, so a query can also turn a flag off. noADS, by contrast, is only ever set to
		// true here.
		if (inventory != null) {
			var purchase_all_palettes = inventory.GetPurchase(all_palettes);
			var is_purchased_all_palettes = (purchase_all_palettes != null);
			if(is_purchased_all_palettes)
			{
				Globals.instance.noADS = true;
			}
			Globals.instance.all_palettes = is_purchased_all_palettes;

			var purchase_packLevel4 = inventory.GetPurchase(levelpack_4);
			var is_packLevel4 = (purchase_packLevel4 != null);
			if(is_packLevel4)
			{
				Globals.instance.noADS = true;
			}
			// packPurchase is indexed by pack number, so slots 4 and 5 hold the two paid packs.
			Globals.instance.packPurchase[4] = is_packLevel4;

			var purchase_packLevel5 = inventory.GetPurchase(levelpack_5);
			var is_packLevel5 = (purchase_packLevel5 != null);
			if(is_packLevel5)
			{
				Globals.instance.noADS = true;
			}
			Globals.instance.packPurchase[5] = is_packLevel5;

			var purchase_premiumApp = inventory.GetPurchase(premium_app);
			var is_premiumApp = (purchase_premiumApp != null);
			if(is_premiumApp)
			{
				Globals.instance.noADS = true;
			}
			Globals.instance.premium_app = is_premiumApp;

			// Hint packs that are still owned are only consumed here, which frees them to be
			// bought again. The hint count itself is raised only in OnPurchaseSucceded.
			var purchase_hints5 = inventory.GetPurchase(hints5);
			if (purchase_hints5 != null) 
			{
				OpenIAB.consumeProduct(inventory.GetPurchase(hints5));
			}

			var purchase_hints15 = inventory.GetPurchase(hints15);
			if (purchase_hints15 != null) 
			{
				OpenIAB.consumeProduct(inventory.GetPurchase(hints15));
			}

			var purchase_hints25 = inventory.GetPurchase(hints25);
			if (purchase_hints25 != null) 
			{
				OpenIAB.consumeProduct(inventory.GetPurchase(hints25));
			}
		}
	}

	void OnQueryInventoryFailed (string error) {
		if(LoadingScreen.instance != null) 
		{
			LoadingScreen.instance.CloseLoading();
		}
		Debug.Log("queryInventoryFailedEvent: " + error);
	}

	void OnPurchaseSucceded (Purchase purchase) {
		// Each hint pack adds its size to numOfHints and is then consumed. The other known SKUs
		// set their ownership flag and noADS, and the pack and premium cases also open PackSelect.
		// For example, buying hints_15 with 3 hints in stock leaves 18.
		switch (purchase.Sku)
		{
			case hints5:
				Globals.instance.numOfHints += 5;
				OpenIAB.consumeProduct(purchase);
				break;
			case hints15:
				Globals.instance.numOfHints += 15;
				OpenIAB.consumeProduct(purchase);
				break;
			case hints25:
				Globals.instance.numOfHints += 25;
				OpenIAB.consumeProduct(purchase);
				break;
			case all_palettes:
				Globals.instance.all_palettes = true;
				Globals.instance.palleteNavigate = true;
				// SettingScreen.instance is set in its Awake. When it is present, PalettePurchased
				// unlocks the palette rows at once.
				if (SettingScreen.instance != null)
				{
					SettingScreen.instance.PalettePurchased();
				}
				Globals.instance.noADS = true;
				break;
			case levelpack_4:
				Globals.instance.packPurchase[4] = true;
				UIManager.instance.OpenWindow(UIManager.Window.PackSelect);
				Globals.instance.noADS = true;
				break;
			case levelpack_5:
				Globals.instance.packPurchase[5] = true;
				UIManager.instance.OpenWindow(UIManager.Window.PackSelect);
				Globals.instance.noADS = true;
				break;
			case premium_app:
				Globals.instance.premium_app = true;
				UIManager.instance.OpenWindow(UIManager.Window.PackSelect);
				Globals.instance.noADS = true;
				break;
			default:
				Debug.LogWarning("Unknown SKU: " + purchase.Sku);
				break;
		}
		// The loading screen is closed and the game saved for every SKU, including the unknown-SKU
		// branch.
		if(LoadingScreen.instance != null) 
		{
			LoadingScreen.instance.CloseLoading();
		}
		Globals.instance.SaveGame();
	}

	void OnPurchaseFailed (int errorCode, string errorMessage) {
		if(LoadingScreen.instance != null) 
		{
			LoadingScreen.instance.CloseLoading();
		}
		Debug.Log("purchaseFailedEvent: " + errorMessage);
	}

	void OnConsumePurchaseSucceeded (Purchase purchase) {
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
	}

	void OnConsumePurchaseFailed (string error) {
		Debug.Log("consumePurchaseFailedEvent: " + error);
	}

	/// <summary>
	/// Sets the same flags as OnPurchaseSucceded for the non-consumable SKUs but opens no windows.
	/// Hint SKUs reach the default branch and are only logged.
	/// </summary>
	void OnTransactionRestored (string sku) {
		switch (sku)
		{
			case all_palettes:
				Globals.instance.all_palettes = true;
				Globals.instance.palleteNavigate = true;
				Globals.instance.noADS = true;
				break;
			case levelpack_4:
				Globals.instance.packPurchase[4] = true;
				Globals.instance.noADS = true;
				break;
			case levelpack_5:
				Globals.instance.packPurchase[5] = true;
				Globals.instance.noADS = true;
				break;
			case premium_app:
				Globals.instance.premium_app = true;
				Globals.instance.noADS = true;
				break;
			default:
				Debug.LogWarning("Unknown SKU: " + sku);
				break;
		}
		Globals.instance.SaveGame();
	}

	/// <summary>
	/// Closes the settings window when SettingScreen.instance is set, then opens PackSelect so
	/// restored packs show there.
	/// </summary>
	void OnRestoreSucceeded () {
		if(LoadingScreen.instance != null) 
		{
			LoadingScreen.instance.CloseLoading();
		}
		if (SettingScreen.instance != null)
		{
			UIManager.instance.CloseWindow(SettingScreen.instance.gameObject);
		}
		UIManager.instance.OpenWindow(UIManager.Window.PackSelect);
		Debug.Log("Transactions restored successfully");
	}

	void OnRestoreFailed (string error) {
		if(LoadingScreen.instance != null) 
		{
			LoadingScreen.instance.CloseLoading();
		}
		Debug.Log("Transaction restore failed: " + error);
	}
}
