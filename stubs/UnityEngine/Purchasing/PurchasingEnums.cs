// Stand-in for Unity Purchasing (IAP): its enums, as far as the game uses them.
namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }

    public enum FakeStoreUIMode { Default, StandardUser, DeveloperUser }

    public enum PurchaseProcessingResult { Complete, Pending }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public enum PurchaseFailureReason { PurchasingUnavailable, ProductUnavailable, UserCancelled, PaymentDeclined, Unknown }
}
