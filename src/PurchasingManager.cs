/*
 * Sets up Unity IAP with the products from ExternalServiceConfig and keeps the controller the
 * store returns. It also looks up prices, starts purchases and restores on iOS. Callers pass a
 * callback to Purchase; it is stored once and used by whichever outcome arrives first: a lookup
 * failure, ProcessPurchase or OnPurchaseFailed. Granting items goes through PurchaseProcessor,
 * both for new purchases and for products that already hold a receipt at initialization. If the
 * device is offline at startup, initialization is retried on each scene load.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

public class PurchasingManager : SingletonMonoBehaviour<PurchasingManager>, IStoreListener
{
    /// <summary>
    /// These are static, so the store connection outlives any one instance, and Init skips setup
    /// when a controller already exists.
    /// </summary>
    static IStoreController _storeController = null;
    static IExtensionProvider _storeExtensionProvider = null;
    List<Product> _productList = new List<Product>();

    [SerializeField] PurchaseProcessor _purchaseProcessor;
    Action<bool,string> _purchaseCallbackEntity;
    /// <summary>
    /// Reading this clears the stored callback, so each callback runs at most once. With nothing
    /// stored it returns a no-op, so outcomes such as restored receipts that arrive without a
    /// pending Purchase are ignored safely.
    /// </summary>
    Action<bool,string> _purchaseCallback
    {
        get
        {
            var _callback = _purchaseCallbackEntity;
            _purchaseCallbackEntity = null;
            if (_callback == null)
            {
                _callback = (result,log) => { return; };
            }
            return _callback;
        }
    }
    public bool IsInitialized { get{ return _storeController != null && _storeExtensionProvider != null; } }
    protected override void Init()
    {
        base.Init();
        _purchaseProcessor = new PurchaseProcessor();
        if ( _storeController == null )    InitializePurchasing();
        // Init subscribes to scene loads so that initialization can be retried later.
        SceneNavigator.Instance.OnLoadedScene += OnLoadedScene;
    }

    void InitializePurchasing()
    {
        // When there is no network, setup does not start and IsInitialized stays false until
        // OnLoadedScene tries again.
        if (Application.internetReachability == NetworkReachability.NotReachable) { return; }
        if (IsInitialized)	return;
        StandardPurchasingModule module = StandardPurchasingModule.Instance ();
        module.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;

        var builder = ConfigurationBuilder.Instance (module);

        builder.Configure<IMicrosoftConfiguration>().useMockBillingSystem = true;
        builder.Configure<IGooglePlayConfiguration>().SetPublicKey("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
        // Each product is registered under its generic Key, with one ID for the Apple store and
        // one for Google Play.
        foreach (var purchasingItem in ExternalServiceConfig.PURCHASING_IDS_LIST)
        {
            builder.AddProduct(purchasingItem.Key, purchasingItem.ProductType, new IDs {
                { purchasingItem.IosID, AppleAppStore.Name }, 
                { purchasingItem.AndroidID, GooglePlay.Name }
            });
        }
        // The result arrives asynchronously through OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    void OnLoadedScene(int level)
    {
        if (!IsInitialized)InitializePurchasing();
    }

    /// <summary>
    /// 購入商品の価格を取得する
    /// </summary>
    public string GetPrice(ExternalServiceConfig.PurchasingItemType purchasingItemType)
    {
        // The enum name is compared with both the store-specific ID and the generic ID. Before
        // OnInitialized fills the list, this finds nothing and returns an empty string.
        foreach(var product in _productList)
        {
            if(product.definition.storeSpecificId == purchasingItemType.ToString())
            {
                return product.metadata.localizedPrice.ToString();
            }
            else if(product.definition.id == purchasingItemType.ToString())
            {
                return product.metadata.localizedPrice.ToString();
            }
        }
        return string.Empty;
    }

    public void Purchase(ExternalServiceConfig.PurchasingItemType purchasingItemType, Action<bool,string> callback)
    {
        string productType = purchasingItemType.ToString();

        // The callback is stored before the try block, so every failure branch below can consume
        // it through _purchaseCallback.
        _purchaseCallbackEntity = callback;

        try
        {
            if(IsInitialized)
            {
                // The enum name serves as the product ID; it must match a Key registered in
                // InitializePurchasing.
                Product product = _storeController.products.WithID(productType);
                // If the look up found a product for this device's store and that product is ready to be sold ... 
                if(product != null && product.availableToPurchase)
                {
                    Debug.Log (string.Format("Purchasing product asychronously: '{0}' - '{1}'", product.definition.id,product.definition.storeSpecificId));
                    _storeController.InitiatePurchase(product);
                } 
                else 
                {
                    _purchaseCallback(false,"購入できる商品がない");
                    Debug.Log ("購入できる商品がない");
                }
            }
            else
            {
                Debug.Log ("初期化が成功していない");
                _purchaseCallback(false,"初期化が成功していない");
            }
        }
        catch (Exception e)
        {
            _purchaseCallback(false,e.ToString());
            Debug.Log ("BuyProductID: FAIL. Exception during purchase. " + e);
        }
    }

    public void Restore( Action<bool> callback)
    {
        if (!IsInitialized) {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }
        // Only iOS needs an explicit restore here; every other platform reports success at once.
        if (Application.platform != RuntimePlatform.IPhonePlayer) {
            callback(true); return;
        }

        var apple = _storeExtensionProvider.GetExtension<IAppleExtensions>();
        apple.RestoreTransactions((result) => {
            callback(result);
            Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
        });
    }

    #region IStoreListener
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        _storeController = controller;
        _storeExtensionProvider = extensions;
        // A copy of the product list is kept for GetPrice.
        _productList = new List<Product>(_storeController.products.all);
        Debug.Log("自動リストア");

        // Products that already hold a receipt, such as earlier non-consumable buys, are granted
        // again through the processor on every initialization.
        foreach (var product in _productList)
        {
            if(product.hasReceipt)
            {
                _purchaseProcessor.Puchase(product.definition.id.KeyToType<ExternalServiceConfig.PurchasingItemType>());  
            }
        } 

    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        Debug.Log("購入成功 : " + args.purchasedProduct.definition.id);

        var key = args.purchasedProduct.definition.id;

        _purchaseProcessor.Puchase(key.KeyToType<ExternalServiceConfig.PurchasingItemType>());
        // The item is granted before the caller is told, and the product ID is passed back as the
        // message.
        _purchaseCallback(true,key);

        // Returning Complete tells the store to finish the transaction immediately, with no
        // pending state kept.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // The failure reason name becomes the message for the caller's callback.
        _purchaseCallback(false,failureReason.ToString());
        Debug.Log (string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
    #endregion
}
