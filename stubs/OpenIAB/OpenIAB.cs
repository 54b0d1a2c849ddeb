// Stand-in for the OpenIAB in-app billing plug-in (OnePF): no store is reached here, so every purchase is answered unpaid.
// As in the plug-in, answers come later: through the scene's OpenIABEventManager, on its Update of the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
	public static class OpenIAB
	{
		/// <summary>
		/// An empty body. The plug-in keeps each store SKU mapping, but nothing is kept here.
		/// </summary>
		public static void mapSku(string sku, string storeName, string storeSku) { }

		public static void init(Options options)
		{
			// Billing is always reported supported, and billingNotSupportedEvent is never raised.
			OpenIABEventManager.Answer(() => OpenIABEventManager.billingSupportedEvent());
		}

		public static void purchaseProduct(string sku, string developerPayload)
		{
			// Every purchase fails with code 1 and no store is shown, so purchaseSucceededEvent is
			// never raised.
			OpenIABEventManager.Answer(() => OpenIABEventManager.purchaseFailedEvent(1, "not paid: " + sku));
		}

		public static void queryInventory(string[] skus)
		{
			// The requested SKUs are ignored, and the inventory returned is always empty.
			OpenIABEventManager.Answer(() => OpenIABEventManager.queryInventorySucceededEvent(new Inventory()));
		}

		public static void consumeProduct(Purchase purchase)
		{
			// Consuming always succeeds and returns the same purchase.
			OpenIABEventManager.Answer(() => OpenIABEventManager.consumePurchaseSucceededEvent(purchase));
		}
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
		public const string STORE_AMAZON = "com.amazon.apps";
		public const string STORE_SAMSUNG = "com.samsung.apps";
	}

	public static class OpenIAB_iOS
	{
		public const string STORE = "appstore";
	}

	public enum OptionsVerifyMode { VERIFY_SKIP }

	public class Options
	{
		public int checkInventoryTimeoutMs;
		public int discoveryTimeoutMs;
		public bool checkInventory;
		public OptionsVerifyMode verifyMode;
		public string[] prefferedStoreNames;
	}

	// Nothing was ever paid, so the inventory holds no purchase.
	public class Inventory
	{
		public Purchase GetPurchase(string sku) { return null; }
	}

	public class Purchase
	{
		public string Sku { get; set; }
		public override string ToString() { return Sku; }
	}

	public class OpenIABEventManager : MonoBehaviour
	{
		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent;
		public static Action<Inventory> queryInventorySucceededEvent;
		public static Action<string> queryInventoryFailedEvent;
		public static Action<Purchase> purchaseSucceededEvent;
		public static Action<int, string> purchaseFailedEvent;
		public static Action<Purchase> consumePurchaseSucceededEvent;
		public static Action<string> consumePurchaseFailedEvent;
		public static Action<string> transactionRestoredEvent;
		public static Action restoreSucceededEvent;
		public static Action<string> restoreFailedEvent;

		static readonly Queue<Tuple<int, Action>> answers = new Queue<Tuple<int, Action>>();

		/// <summary>
		/// Each answer is stamped with the frame it was queued in. Update runs only answers stamped
		/// with an earlier frame.
		/// </summary>
		internal static void Answer(Action answer) { answers.Enqueue(Tuple.Create(Player.frame, answer)); }

		void Awake()
		{
			answers.Clear();
		}

		void Update()
		{
			while (answers.Count > 0 && answers.Peek().Item1 < Player.frame) answers.Dequeue().Item2();
		}
	}
}
