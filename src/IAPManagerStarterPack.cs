/*
 * Sells the starter pack through Unity IAP and grants its reward. OnEnable re-registers the
 * starter pack and the subscription. OnInitialized stores the controller and puts the store price
 * on the label, replacing the cached price that Start showed. buyIAPs starts the purchase, and
 * ProcessPurchase credits it through addCoinGem, which also removes this object. The static store
 * fields belong to this class alone and are not shared with the gem shop.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System;

public class IAPManagerStarterPack : MonoBehaviour, IStoreListener
{
    public static string kProductIDConsumable = "consumable";
    public static string kProductIDNonConsumable = "nonconsumable";
    public static string kProductIDSubscription = "subscription";

	private static string kProductNameAppleSubscription =  "com.norrifen.kitchenfever";
	private static string kProductNameGooglePlaySubscription =  "com.norrifen.kitchenfever";

	/// <summary>
	/// Static, so shared by all instances of this class. OnEnable sets it to null, forcing a new
	/// initialization each time the object is enabled.
	/// </summary>
	private static IStoreController m_StoreController;
	private static IExtensionProvider m_StoreExtensionProvider;
    /// <summary>
    /// Optional; every write to it is guarded by a null check.
    /// </summary>
    public Text startPackPrice;

 	public static IAPManagerStarterPack instance { get; set; }

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // GameSetting.localPriceArray must hold at least ten entries, since index 9 is read.
        if (startPackPrice)
        {
            startPackPrice.text = GameSetting.IAP_Currency+" "+GameSetting.localPriceArray[9];
        }
        if (m_StoreController == null)
        {
        }
    }

    void OnEnable()
    {
        m_StoreController = null;
        InitializePurchasing();
    }
    public void InitializePurchasing()
    {
        // Skips registration when both the controller and the extension provider are already set.
        if (IsInitialized())
        {
            return;
        }
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct("com.kitchenfever.starterpack", UnityEngine.Purchasing.ProductType.NonConsumable);
		builder.AddProduct(kProductIDSubscription, ProductType.Subscription, new IDs(){{ kProductNameAppleSubscription, AppleAppStore.Name },{ kProductNameGooglePlaySubscription, GooglePlay.Name },});
        // The result arrives asynchronously through OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


	private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

	public void buyIAPs()
    {
		BuyProductID("com.kitchenfever.starterpack");
	}

	/// <summary>
	/// Grants 4000 coins and 25 gems and records is_buy_starter_pack. Destroy takes effect at the
	/// end of the frame, so the sound call after it still runs.
	/// </summary>
	public void addCoinGem()
	{
		GameConstan.AddCoin(4000);
		GameConstan.AddGem(25);
        PlayerPrefs.SetInt("is_buy_starter_pack",1);
        Destroy(this.gameObject);
        SoundManager.instance.Sound_BuyIAP();
	}

    // --- General

    public void BuyProductWithID(string id)
    {
        BuyProductID(id);
    }
    /// <summary>
    /// Starts a purchase only when the store is initialized and the product is found and available;
    /// otherwise it only logs. The result comes back through ProcessPurchase or OnPurchaseFailed.
    /// </summary>
    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product id : '{0}'", product.definition.id));
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }
    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // Explicit restore runs only on iOS and macOS. Restored purchases come back through
        // ProcessPurchase, and the callback only logs the result.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    // --- IStoreListener

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
		// The controller is stored first, so purchases can start before the labels are touched.
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
		 foreach (Product item in controller.products.all) {
			 if(item.availableToPurchase)
			 {
				 // Logs the product's title, description, currency, prices, transaction ID and
				 // receipt, joined with a marker string.
				 Debug.Log(string.Join(" LOCAL PRICEEEE::::: ", new string[] {
				  item.metadata.localizedTitle,
				  item.metadata.localizedDescription,
				  item.metadata.isoCurrencyCode,
				  item.metadata.localizedPrice.ToString(),
				  item.metadata.localizedPriceString,
				  item.transactionID,
				  item.receipt}));
                 if (startPackPrice)
                {
                    // Each available product overwrites the label, so the last available one in
                    // products.all is what stays shown.
                    startPackPrice.text = item.metadata.isoCurrencyCode+" "+item.metadata.localizedPrice.ToString();
                }
			 }
		 }
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{

        // Only the starter pack ID grants anything; any other ID, such as a restored subscription,
        // is only logged.
        if (String.Equals(args.purchasedProduct.definition.id,"com.kitchenfever.starterpack", StringComparison.Ordinal))
        {
            Debug.Log(string.Format("Success Purchase: Product: '{0}'", args.purchasedProduct.definition.id));
			addCoinGem();
        }
        else
        {
            Debug.Log("Error no product !");
        }

        // Returned on every path, so the store considers the transaction done.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
