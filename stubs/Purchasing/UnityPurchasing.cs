// Stand-in for Unity IAP's UnityPurchasing and the store controller it hands to the listener.
// The store answers at once. It answers unpaid: a purchase ends in OnPurchaseFailed with
// PaymentDeclined, unless a test has set the module's internal paysForTests switch.
using System;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public static class UnityPurchasing
	{
		/// <summary>Sets up the store with the builder's products and tells the listener how it went.</summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			if (builder.products.Count == 0)
			{
				listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
				return;
			}
			var controller = new StoreController(listener, builder);
			listener.OnInitialized(controller, controller);
		}
	}

	sealed class StoreController : IStoreController, IExtensionProvider, IAppleExtensions
	{
		readonly IStoreListener listener;
		readonly StandardPurchasingModule store;

		public ProductCollection products { get; private set; }

		internal StoreController(IStoreListener listener, ConfigurationBuilder builder)
		{
			this.listener = listener;
			store = builder.module;
			products = new ProductCollection(builder.products.Select(d => new Product(d, true)));
		}

		public void InitiatePurchase(Product product)
		{
			if (!products.Contains(product) || !product.availableToPurchase)
			{
				Debug.Log("Store: product " + (product == null ? "null" : product.definition.id) + " is not sold here");
				listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
				return;
			}
			if (!store.paysForTests)
			{
				Debug.Log("Store: payment for " + product.definition.id + " declined");
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				return;
			}
			Debug.Log("Store: " + product.definition.id + " paid");
			if (product.definition.type == ProductType.NonConsumable) store.owned.Add(product.definition.id);
			listener.ProcessPurchase(new PurchaseEventArgs(product));
		}

		public T GetExtension<T>() where T : IStoreExtension
		{
			return this is T ? (T)(object)this : default(T);
		}

		public void RestoreTransactions(Action<bool> callback)
		{
			foreach (Product p in store.owned.Select(id => products.WithID(id)).Where(p => p != null).ToList())
			{
				Debug.Log("Store: restoring " + p.definition.id);
				listener.ProcessPurchase(new PurchaseEventArgs(p));
			}
			callback(true);
		}
	}
}
