/*
 * Sells the diamond packs through Unity IAP and credits their rewards once the store confirms a
 * purchase. InitializePurchasing registers every product with UnityPurchasing.Initialize, and the
 * OnInitialized callback stores the controller and fills the price and currency labels. A click
 * goes from buyIAPs to BuyProductID to InitiatePurchase. The store then calls ProcessPurchase,
 * which passes the product ID to addCoinGem to add gems or coins. Purchases work only after
 * OnInitialized has run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System;

public class IAPManagerGem : MonoBehaviour, IStoreListener
{
    public static string kProductIDConsumable = "consumable";
    public static string kProductIDNonConsumable = "nonconsumable";
    /// <summary>
    /// Generic product ID for the subscription; InitializePurchasing maps it to the store-specific
    /// IDs below for the Apple and Google stores.
    /// </summary>
    public static string kProductIDSubscription = "subscription";

	/// <summary>
	/// Both store-specific subscription IDs hold the same string, so the subscription has one ID on
	/// either store.
	/// </summary>
	private static string kProductNameAppleSubscription =  "com.norrifen.kitchenfever";
	private static string kProductNameGooglePlaySubscription =  "com.norrifen.kitchenfever";

	/// <summary>
	/// Static, so every instance of this class shares one store connection. OnEnable sets it to
	/// null, which makes IsInitialized false and forces a fresh UnityPurchasing.Initialize on every
	/// enable.
	/// </summary>
	private static IStoreController m_StoreController;
	private static IExtensionProvider m_StoreExtensionProvider;
	/// <summary>
	/// Start and OnInitialized write indexes 0 through 5, so this array needs at least six labels;
	/// arrayPriceText needs at least five.
	/// </summary>
	public Text[] arrayCurrencyText;
	public Text[] arrayPriceText;
	string[] arrayCurrency;

	/// <summary>
	/// Currency code of the last available product seen in OnInitialized; it stays null if no
	/// product is available.
	/// </summary>
	private string _Currency;

 	/// <summary>
 	/// Set in Awake, so it refers to the most recently awakened instance.
 	/// </summary>
 	public static IAPManagerGem instance { get; set; }

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
		// Shows a currency code from GameSetting until OnInitialized replaces it with the store's
		// code.
		for(int t = 0 ; t < 6 ; t++)
		{
			arrayCurrencyText[t].text = GameSetting.IAP_Currency;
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
        // Returns early once both the controller and the extension provider are set, so a second
        // call does not register the products again.
        if (IsInitialized())
        {
            return;
        }
        // Registers five consumable diamond packs, the non-consumable starter pack and the
        // subscription. Any ID later passed to BuyProductID must be among these, or WithID finds
        // nothing.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct("com.kitchenfever.5diamonds", UnityEngine.Purchasing.ProductType.Consumable);
		builder.AddProduct("com.kitchenfever.45diamonds", UnityEngine.Purchasing.ProductType.Consumable);
		builder.AddProduct("com.kitchenfever.100diamonds", UnityEngine.Purchasing.ProductType.Consumable);
		builder.AddProduct("com.kitchenfever.500diamonds", UnityEngine.Purchasing.ProductType.Consumable);
		builder.AddProduct("com.kitchenfever.1000diamonds", UnityEngine.Purchasing.ProductType.Consumable);
		builder.AddProduct("com.kitchenfever.starterpack", UnityEngine.Purchasing.ProductType.NonConsumable);
		builder.AddProduct(kProductIDSubscription, ProductType.Subscription, new IDs(){{ kProductNameAppleSubscription, AppleAppStore.Name },{ kProductNameGooglePlaySubscription, GooglePlay.Name },});
        // Asynchronous: the result arrives later through OnInitialized or OnInitializeFailed on
        // this object.
        UnityPurchasing.Initialize(this, builder);
    }


	private bool IsInitialized()
    {
        // Both must be non-null; OnInitialized sets them together.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

	/// <summary>
	/// The product is chosen from the name of the UI object the event system has selected when the
	/// click runs. For example, a button named 30Gems buys com.kitchenfever.45diamonds, and an
	/// unrecognized name buys nothing. A selected object must exist, since its name is read
	/// directly.
	/// </summary>
	public void buyIAPs(string name)
    {
        SoundManager.instance.SoundButtonClick();
		Debug.Log("Name of button:::" + UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
		switch(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name)
		{
		case "5Gems":
			BuyProductID("com.kitchenfever.5diamonds");
        break;
		case "30Gems":
			BuyProductID("com.kitchenfever.45diamonds");
        break;
		case "60Gems":
			BuyProductID("com.kitchenfever.100diamonds");
        break;
		case "juniorpack":
			BuyProductID("com.kitchenfever.500diamonds");
        break;
	    case "sounspack":
			BuyProductID("com.kitchenfever.1000diamonds");
        break;
 	    case "btnBuyStarterPack":
			BuyProductID("com.kitchenfever.starterpack");
        break;
        default:
        break;
		}
	}

	/// <summary>
	/// Credits the in-game reward for a product ID. For example, com.kitchenfever.500diamonds adds
	/// 50000 coins and 500 gems, and 1000diamonds adds 200000 coins and 1000 gems. IDs with no
	/// case, such as the coin IDs, add nothing.
	/// </summary>
	public void addCoinGem(string name)
	{
		switch (name)
		{
		case "com.kitchenfever.5diamonds":
			GameConstan.AddGem(5);
			SoundManager.instance.Sound_BuyIAP();
        break;
		case "com.kitchenfever.45diamonds":
			GameConstan.AddGem(45);
			SoundManager.instance.Sound_BuyIAP();
		break;
		case "com.kitchenfever.100diamonds":
			GameConstan.AddGem(100);
			SoundManager.instance.Sound_BuyIAP();
		break;
		case "com.kitchenfever.500diamonds":
			GameConstan.AddCoin(50000);
			GameConstan.AddGem(500);
			SoundManager.instance.Sound_BuyIAP();
			break;
		case "com.kitchenfever.1000diamonds":
			GameConstan.AddCoin(200000);
			GameConstan.AddGem(1000);
			SoundManager.instance.Sound_BuyIAP();
		break;
        default:
        break;
		}
		// Runs for every ID, matched or not, and records that the player has bought something.
		PlayerPrefs.SetInt("buyAnyThing",1);
	}


    // --- General

    public void BuyProductWithID(string id)
    {
        // Public entry for UI buttons or other scripts that pass the product ID directly.
        BuyProductID(id);
    }
    /// <summary>
    /// Starts a purchase only when the store is initialized and the product exists and is
    /// available; otherwise it only logs. The outcome arrives later through ProcessPurchase or
    /// OnPurchaseFailed.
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

        // Only iOS and macOS players run the explicit restore. Restored transactions come back
        // through ProcessPurchase, and the callback here only logs the result flag.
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

	public void OnInitialized (IStoreController controller,IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
		// The controller is stored before the label loop, so IsInitialized turns true even if a
		// label update below throws.
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
		 // Every available product appends its localized price and overwrites _Currency, so the
		 // currency labels end up with the last product's code.
		 foreach (Product item in controller.products.all) {
			 if(item.availableToPurchase)
			 {
				 _Currency = item.metadata.isoCurrencyCode;
				 localPriceArray.Add(item.metadata.localizedPrice.ToString());
			 }
		 }
		for(int t = 0 ; t < 6 ; t++)
		{
			arrayCurrencyText[t].text = _Currency;
		}
		// Prices are taken by position from localPriceArray, which needs at least five entries
		// from available products or the indexing throws. Their order follows
		// controller.products.all.
		arrayPriceText[0].text = localPriceArray[0];
		arrayPriceText[1].text = localPriceArray[1];
		arrayPriceText[2].text = localPriceArray[2];
		arrayPriceText[3].text = localPriceArray[3];
		arrayPriceText[4].text = localPriceArray[4];
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

	/// <summary>
	/// Filled only in OnInitialized, with one entry per available product.
	/// </summary>
	private System.Collections.Generic.List<string> localPriceArray = new System.Collections.Generic.List<string>();

	/// <summary>
	/// Called by Unity IAP for each completed or restored purchase, and each matched ID is
	/// forwarded to addCoinGem. The coin IDs match here but have no case in addCoinGem. The starter
	/// pack falls through to the error branch.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
        if (String.Equals(args.purchasedProduct.definition.id,"com.kitchenfever.5diamonds", StringComparison.Ordinal))
        {
            Debug.Log(string.Format("Success Purchase: Product: '{0}'", args.purchasedProduct.definition.id));
			addCoinGem("com.kitchenfever.5diamonds");
        }
		else if (String.Equals(args.purchasedProduct.definition.id,"com.kitchenfever.45diamonds", StringComparison.Ordinal))
		{
			Debug.Log(string.Format("Success Purchase: Product: '{0}'", args.purchasedProduct.definition.id));
			addCoinGem("com.kitchenfever.45diamonds");
		}
		else if (String.Equals(args.purchasedProduct.definition.id,"com.kitchenfever.100diamonds", StringComparison.Ordinal))
		{
			Debug.Log(string.Format("Success Purchase: Product: '{0}'", args.purchasedProduct.definition.id));
			addCoinGem("com.kitchenfever.100diamonds");
		}
		else if (String.Equals(args.purchasedProduct.definition.id,"com.kitchenfever.750coins", StringComparison.Ordinal))
		{
			Debug.Log(string.Format("Success Purchase: Product: '{0}'", args.purchasedProduct.definition.id));
			addCoinGem("com.kitchenfever.750coins");
		}
		else if (String.Equals(args.purchasedProduct.definition.id,"com.kitchenfever.4500coins", StringComparison.Ordinal))
		{
			Debug.Log(string.Format("Success Purchase: Product: '{0}'", args.purchasedProduct.definition.id));
			addCoinGem("com.kitchenfever.4500coins");
		}
		else if (String.Equals(args.purchasedProduct.definition.id,"com.kitchenfever.10000coins", StringComparison.Ordinal))
		{
			Debug.Log(string.Format("Success Purchase: Product: '{0}'", args.purchasedProduct.definition.id));
			addCoinGem("com.kitchenfever.10000coins");
		}
		else if (String.Equals(args.purchasedProduct.definition.id,"com.kitchenfever.500diamonds", StringComparison.Ordinal))
		{
			Debug.Log(string.Format("Success Purchase: Product: '{0}'", args.purchasedProduct.definition.id));
			addCoinGem("com.kitchenfever.500diamonds");
		}
		else if (String.Equals(args.purchasedProduct.definition.id,"com.kitchenfever.1000diamonds", StringComparison.Ordinal))
		{
			Debug.Log(string.Format("Success Purchase: Product: '{0}'", args.purchasedProduct.definition.id));
			addCoinGem("com.kitchenfever.1000diamonds");
		}
        else
        {
            Debug.Log("Error no product !");
        }

        // Complete is returned on every path, so the store treats the purchase as finished even
        // when no reward was credited.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Logs the store-specific ID and the reason; nothing is credited.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
