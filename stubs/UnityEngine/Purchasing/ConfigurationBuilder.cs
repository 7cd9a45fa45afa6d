// Stand-in for Unity Purchasing (IAP): the module, the store names, product IDs and the builder that
// collects the products to sell.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class StandardPurchasingModule
    {
        public FakeStoreUIMode useFakeStoreUIMode { get; set; }

        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }

    public static class GooglePlay { public const string Name = "GooglePlay"; }

    /// <summary>A product's ID in each store.</summary>
    public class IDs : IEnumerable
    {
        readonly Dictionary<string, string> _idByStore = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (var store in stores) _idByStore[store] = id;
        }

        public string Get(string store) { return _idByStore.TryGetValue(store, out var id) ? id : null; }

        public IEnumerator GetEnumerator() { return _idByStore.GetEnumerator(); }
    }

    public class ConfigurationBuilder
    {
        class StoreConfiguration : IGooglePlayConfiguration, IMicrosoftConfiguration
        {
            public bool useMockBillingSystem { get; set; }
            public void SetPublicKey(string key) { }
        }

        readonly StoreConfiguration _configuration = new StoreConfiguration();
        internal readonly List<Product> Products = new List<Product>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

        public T Configure<T>() { return (T)(object)_configuration; }

        /// <summary>The device is an Android one: the Google Play ID is the store's ID when given.</summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            Products.Add(new Product { definition = new ProductDefinition { id = id, type = type, storeSpecificId = storeIDs.Get(GooglePlay.Name) ?? id } });
            return this;
        }
    }
}
