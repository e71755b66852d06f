/*
 * Keeps one store listener, created and initialised on first use by IsInitialized, and one saved
 * callback. BuyNonConsumable replaces the callback with its caller's; RestorePurchases sets
 * Logic's only when none is set. Store results arrive on the listener, which passes them to
 * Report. When the store is not yet initialised, a call reports failure at once with a null
 * product.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Buys and restores the no-ads product through the store, and reports each outcome, success or
/// failure with the product, to the callback of the last purchase (Logic's until one is made).
/// </summary>
public static class Purchaser
{
	public const string PRODUCT_NO_ADS = "remove_ads";

	private static StoreListener _listener;
	private static Action<bool, Product> _callback;

	class StoreListener : IStoreListener
	{
		public IStoreController controller;
		public IExtensionProvider extensions;

		public void OnInitialized(IStoreController storeController, IExtensionProvider extensionProvider)
		{
			controller = storeController;
			extensions = extensionProvider;
		}

		public void OnInitializeFailed(InitializationFailureReason error)
		{
			Debug.Log("Purchasing failed to initialize: " + error);
		}

		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
		{
			Report(true, e.purchasedProduct);
			// Complete tells the store the purchase is done, so it is not delivered again.
			return PurchaseProcessingResult.Complete;
		}

		public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
		{
			Debug.Log("Purchase failed: " + reason);
			Report(false, product);
		}
	}

	static bool IsInitialized()
	{
		if (_listener == null)
		{
			_listener = new StoreListener();
			ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			builder.AddProduct(PRODUCT_NO_ADS, ProductType.NonConsumable);
			UnityPurchasing.Initialize(_listener, builder);
		}
		// The first call only starts initialisation and returns false, so that call reports
		// failure. Later calls succeed once OnInitialized has stored the controller.
		return _listener.controller != null;
	}

	static void Report(bool success, Product product)
	{
		if (_callback != null)
		{
			_callback(success, product);
		}
	}

	public static void BuyNonConsumable(Action<bool, Product> callback)
	{
		_callback = callback;
		if (!IsInitialized())
		{
			Report(false, null);
			return;
		}
		_listener.controller.InitiatePurchase(PRODUCT_NO_ADS);
	}

	public static void RestorePurchases()
	{
		if (_callback == null)
		{
			_callback = Logic.GetInstance().ProcessPurchaseResult;
		}
		if (!IsInitialized())
		{
			Report(false, null);
			return;
		}
		// Only a failed restore is reported here; restored products arrive through
		// ProcessPurchase.
		_listener.extensions.GetExtension<IAppleExtensions>().RestoreTransactions(result => {
			if (!result)
			{
				Report(false, null);
			}
		});
	}
}
