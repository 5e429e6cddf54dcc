// Stand-in for Unity IAP's interfaces: the listener the game implements, the controller it buys
// through, and the store extensions (Apple's restore) it fetches from the extension provider.
using System;

namespace UnityEngine.Purchasing
{
	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IStoreExtension
	{
	}

	public interface IAppleExtensions : IStoreExtension
	{
		/// <summary>Replays owned non-consumables through ProcessPurchase, then reports whether the restore ran.</summary>
		void RestoreTransactions(Action<bool> callback);
	}
}
