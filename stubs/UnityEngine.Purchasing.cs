// Stand-in for Unity's in-app store (UnityEngine.Purchasing), a billing service that can't be had
// here: only the members that Purchaser calls. It holds no prices of its own; whoever plays the
// store's part (the example's scene) puts a price text for each product id in StoreStandIn.prices.
// It sells nothing: no purchase goes through it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public static class StoreStandIn
    {
        public static readonly Dictionary<string, string> prices = new Dictionary<string, string>();
    }

    public enum ProductType
    {
        Consumable,
        NonConsumable
    }

    public enum InitializationFailureReason
    {
        NoProductsAvailable
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        public readonly List<string> ids = new List<string>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            ids.Add(id);
            return this;
        }
    }

    public class ProductMetadata
    {
        public string localizedPriceString;
    }

    public class Product
    {
        public ProductMetadata metadata = new ProductMetadata();
    }

    public class ProductCollection
    {
        private readonly Dictionary<string, Product> all = new Dictionary<string, Product>();

        public ProductCollection(IEnumerable<string> ids)
        {
            foreach (string id in ids)
            {
                all[id] = new Product();
                all[id].metadata.localizedPriceString = StoreStandIn.prices.GetValueOrDefault(id, string.Empty);
            }
        }

        public Product WithID(string id)
        {
            return all.GetValueOrDefault(id);
        }
    }

    public static class UnityPurchasing
    {
        private class StoreController : IStoreController
        {
            public ProductCollection products { get; set; }
        }

        /// <summary>
        /// Fails when the store knows none of the products, as a store that can't be reached would.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (!builder.ids.Any(StoreStandIn.prices.ContainsKey))
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            listener.OnInitialized(new StoreController { products = new ProductCollection(builder.ids) }, null);
        }
    }
}
