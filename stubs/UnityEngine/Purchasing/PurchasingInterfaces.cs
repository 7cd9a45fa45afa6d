// Stand-in for Unity Purchasing (IAP): the interfaces between the game and the store.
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

    /// <summary>
    /// Unity's IStoreController also has ConfirmPendingPurchase and an InitiatePurchase that takes
    /// a product ID string; this stub has neither.
    /// </summary>
    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IGooglePlayConfiguration
    {
        void SetPublicKey(string key);
    }

    public interface IMicrosoftConfiguration
    {
        bool useMockBillingSystem { get; set; }
    }
}
