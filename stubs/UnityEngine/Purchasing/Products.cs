// Stand-in for Unity Purchasing (IAP): products as the store reports them.
using System.Linq;

namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
        public ProductType type;
    }

    public class ProductMetadata
    {
        // The stand-in store has no price list.
        public decimal localizedPrice;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata = new ProductMetadata();
        public bool availableToPurchase = true;
        // Nothing is owned unless a test says so (FakeStore.SetOwnedForTest).
        public bool hasReceipt { get { return FakeStore.IsOwned(definition.id); } }
    }

    public class ProductCollection
    {
        public Product[] all;

        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }
}
