// Stand-in for Unity IAP: a store that answers unpaid (every purchase declined, restores find nothing) unless a test sets storePays; what was bought stays owned across initializations, like a store account.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine.Purchasing
{
	public static class UnityPurchasing
	{
		internal static bool storePays;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			StandInStore store = new StandInStore(listener, builder);
			Debug.Log("[Store] initialized with " + store.products.all.Length + " products");
			// The listener hears OnInitialized before Initialize returns, whereas Unity
			// initializes asynchronously and calls back later.
			listener.OnInitialized(store, store);
		}

		internal static void ResetForTests()
		{
			storePays = false;
			StandInStore.owned.Clear();
		}
	}

	class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
	{
		internal static readonly Dictionary<string, string> owned = new Dictionary<string, string>();

		static int _transactions;

		readonly IStoreListener _listener;

		internal ProductCollection products { get; }

		internal StandInStore(IStoreListener listener, ConfigurationBuilder builder)
		{
			_listener = listener;
			List<Product> all = new List<Product>();
			foreach (ProductDefinition definition in builder.products)
				all.Add(new Product(definition));
			products = new ProductCollection(all.ToArray());
		}

		public void InitiatePurchase(string productId)
		{
			Product product = products.WithID(productId);
			if (product == null)
			{
				Debug.Log("[Store] purchase " + productId + ": product unavailable");
				_listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable);
				return;
			}
			if (!UnityPurchasing.storePays)
			{
				Debug.Log("[Store] purchase " + productId + ": payment declined");
				_listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				return;
			}
			_transactions++;
			string transactionID = "fake-transaction-" + _transactions;
			owned[productId] = transactionID;
			GiveReceipt(product, transactionID);
			Debug.Log("[Store] purchase " + productId + ": paid");
			// The returned Complete or Pending is ignored here, while Unity keeps a Pending
			// purchase open and delivers it again until it is confirmed.
			_listener.ProcessPurchase(new PurchaseEventArgs(product));
		}

		public T GetExtension<T>() where T : IStoreExtension
		{
			if (this is T)
				return (T)(object)this;
			return default(T);
		}

		public void RestoreTransactions(Action<bool> callback)
		{
			int found = 0;
			foreach (Product product in products.all)
			{
				string transactionID;
				if (product.definition.type == ProductType.NonConsumable && owned.TryGetValue(product.definition.id, out transactionID))
				{
					found++;
					GiveReceipt(product, transactionID);
					_listener.ProcessPurchase(new PurchaseEventArgs(product));
				}
			}
			Debug.Log("[Store] restore: " + found + " found");
			if (callback != null)
				callback(true);
		}

		static void GiveReceipt(Product product, string transactionID)
		{
			string payload = JsonSerializer.Serialize(new Dictionary<string, string> { { "signature", "fake-signature-" + transactionID } });
			product.receipt = JsonSerializer.Serialize(new Dictionary<string, string> { { "Store", "fake" }, { "TransactionID", transactionID }, { "Payload", payload } });
		}
	}
}
