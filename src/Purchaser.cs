using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

public class Purchaser : MonoBehaviour, IStoreListener
{

    public static Purchaser Instance;
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystem.

    public static string removeads = "noads";
    public static string twelveTH = "com.jalvatro.carracinggame120000";
    public static string TwentyFiveTH = "com.jalvatro.carracingchellenge25000";
    public static string TwoLac50 = "com.jalvatro.carracinggame250000"    ;
    public static string FourLac = "com.jalvatro.carracinggame400000"    ;
    public static string SixTH = "com.jalvatro.carracinggame60000";
    public static string Multiplier = "multiplier";
    public static string unlock = "unlock";

 
    private void Awake()
    {
        Instance = this;
    }


    void Start()
    {
        if (m_StoreController == null)
        {
            Debug.Log("Initializgin");
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        builder.AddProduct(removeads, ProductType.NonConsumable);
        builder.AddProduct(unlock, ProductType.NonConsumable);

        builder.AddProduct(twelveTH, ProductType.Consumable);
        builder.AddProduct(TwentyFiveTH, ProductType.Consumable);
        builder.AddProduct(TwoLac50, ProductType.Consumable);
        builder.AddProduct(FourLac, ProductType.Consumable);
        builder.AddProduct(SixTH, ProductType.Consumable);
        builder.AddProduct(Multiplier, ProductType.Consumable);
     

   

        

        UnityPurchasing.Initialize(this, builder);
        Debug.Log("Initalized Now");
    }
    
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void RemoveAds()
    {
        BuyProductID(removeads);
    }
    public void Unlock()
    {
        BuyProductID(unlock);
    }
    public void Get120000Coins()
    {
        BuyProductID(twelveTH);
    }
    public void Get25000Coins()
    {
        BuyProductID(TwentyFiveTH);
    }
    public void Get250000Coins()
    {
        BuyProductID(TwoLac50);
    }
    public void Get400000Coins()
    {
        BuyProductID(FourLac);
    }
    public void Get60000Coins()
    {
        BuyProductID(SixTH);
    }
    public void Multiply()
    {
        BuyProductID(Multiplier);
    }
    

    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            
                
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }


    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
   
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

 

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {

        // The ad removal has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, removeads, StringComparison.Ordinal))
        {

            PlayerPrefs.SetInt("Re112233", 6676);

             Debug.Log("You Have removed adds");


        }
       
      else if (String.Equals(args.purchasedProduct.definition.id, unlock, StringComparison.Ordinal))
        {
            for (int i = 0; i < 7; i++)
            {
                Shared.Instance.carLocked[i] = "0";
                Shared.Instance.StoreData();
            }
     
            Debug.Log("You Have removed adds");


        }

        else if (String.Equals(args.purchasedProduct.definition.id, twelveTH, StringComparison.Ordinal))
        {

            Shared.Instance.currency += 120000;
            Shared.Instance.SaveScore();

            Debug.Log("You Have Bought 10000 Pack");


        }
        else if (String.Equals(args.purchasedProduct.definition.id, TwentyFiveTH, StringComparison.Ordinal))
        {

            Shared.Instance.currency += 25000;
            Shared.Instance.SaveScore();

            Debug.Log("You Have Bought 25000 Pack");


        }

        else if (String.Equals(args.purchasedProduct.definition.id, TwoLac50, StringComparison.Ordinal))
        {

            Shared.Instance.currency += 250000;
            Shared.Instance.SaveScore();

            Debug.Log("You Have Bought 60000 Pack");


        }
        else if (String.Equals(args.purchasedProduct.definition.id, FourLac, StringComparison.Ordinal))
        {

            Shared.Instance.currency += 400000;
            Shared.Instance.SaveScore();

            Debug.Log("You Have Bought 60000 Pack");


        }

        else if (String.Equals(args.purchasedProduct.definition.id, SixTH, StringComparison.Ordinal))
        {

            Shared.Instance.currency += 60000;
            Shared.Instance.SaveScore();

            Debug.Log("You Have Bought 60000 Pack");


        }
        else if (String.Equals(args.purchasedProduct.definition.id, Multiplier, StringComparison.Ordinal))
        {

            Shared.Instance.currency += Shared.Instance.currency;
            Shared.Instance.SaveScore();

            Debug.Log("You Have Bought 60000 Pack");


        }


        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
