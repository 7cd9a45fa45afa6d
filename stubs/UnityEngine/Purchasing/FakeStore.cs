// Stand-in for Unity Purchasing's store: Initialize succeeds with the configured products; every purchase
// is answered with OnPurchaseFailed (payment declined) and every restore with "not restored". Nothing is
// owned unless a test calls SetOwnedForTest.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new FakeStore(listener, builder.Products.ToArray());
            listener.OnInitialized(store, store);
        }
    }

    public class FakeStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        static readonly HashSet<string> _owned = new HashSet<string>();

        readonly IStoreListener _listener;

        public ProductCollection products { get; private set; }

        public FakeStore(IStoreListener listener, Product[] all)
        {
            _listener = listener;
            products = new ProductCollection { all = all };
        }

        /// <summary>For tests only: marks a product as bought (it then has a receipt).</summary>
        public static void SetOwnedForTest(string id, bool owned = true)
        {
            if (owned) _owned.Add(id); else _owned.Remove(id);
        }

        public static bool IsOwned(string id) { return _owned.Contains(id); }

        public void InitiatePurchase(Product product)
        {
            Debug.Log("[Store] purchase of " + product.definition.id + " not paid");
            _listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        }

        public T GetExtension<T>() { return (T)(object)this; }

        public void RestoreTransactions(Action<bool> callback)
        {
            Debug.Log("[Store] nothing to restore");
            callback(false);
        }
    }
}
