// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service: there is no store here, so
// every purchase answers unpaid (OnPurchaseFailed). Only a test's own call sets approvePurchases.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PaymentDeclined }

    public class ProductMetadata
    {
        public string localizedPriceString;
    }

    public class ProductDefinition
    {
        public string id;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public interface IExtensionProvider { }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> ids = new List<string>();
        public ConfigurationBuilder AddProduct(string id, ProductType type) { ids.Add(id); return this; }
    }

    public static class UnityPurchasing
    {
        /// <summary>The store's catalogue prices by product id, handed in by the host.</summary>
        public static readonly Dictionary<string, string> prices = new Dictionary<string, string>();
        /// <summary>False: every purchase fails as unpaid. Only a test's own call sets it.</summary>
        public static bool approvePurchases;

        class Store : IStoreController, IExtensionProvider
        {
            internal IStoreListener listener;
            public ProductCollection products { get; } = new ProductCollection();

            public void InitiatePurchase(string productId)
            {
                Product product = products.WithID(productId);
                // The listener is answered at once, inside InitiatePurchase, in this stub, whereas
                // Unity IAP answers later, once the store's purchase flow ends.
                if (approvePurchases) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store { listener = listener };
            foreach (string id in builder.ids)
            {
                prices.TryGetValue(id, out string price);
                store.products.all.Add(new Product { definition = new ProductDefinition { id = id }, metadata = new ProductMetadata { localizedPriceString = price } });
            }
            // OnInitialized runs at once, inside Initialize, in this stub, whereas Unity IAP calls
            // it later, after fetching the products from the store; an id with no entry in prices
            // gets a null price string.
            listener.OnInitialized(store, store);
        }
    }
}
