// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service, not rebuilt: a store that knows
// the configured products and answers unpaid, so a purchase ends in OnPurchaseFailed. Only a test's
// own call sets UnityPurchasing.approve; then the purchase reaches ProcessPurchase.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseFailureReason { ProductUnavailable, PaymentDeclined }

    public class ProductDefinition { public string id; public ProductType type; }
    public class Product { public ProductDefinition definition; }
    public class PurchaseEventArgs { public Product purchasedProduct; }

    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
    public interface IStoreController { void InitiatePurchase(string productId); }
    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<Product> products = new List<Product>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new Product { definition = new ProductDefinition { id = id, type = type } });
            return this;
        }

        public override string ToString() => string.Join(",", products.ConvertAll(p => p.definition.id));
    }

    public static class UnityPurchasing
    {
        /// <summary>False: the store answers unpaid. Only a test's own call may set it.</summary>
        public static bool approve;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store { listener = listener, products = builder.products };
            // Calls OnInitialized at once, before Initialize returns; Unity IAP initializes
            // asynchronously and can report OnInitializeFailed.
            listener.OnInitialized(store, store);
        }
    }

    class Store : IStoreController, IExtensionProvider, IAppleExtensions
    {
        public IStoreListener listener;
        public List<Product> products;
        readonly List<Product> bought = new List<Product>();

        public void InitiatePurchase(string productId)
        {
            Product p = products.Find(x => x.definition.id == productId);
            // Unless approve is set, every known product fails with PaymentDeclined, where in
            // Unity IAP the store's payment decides.
            if (p == null || !UnityPurchasing.approve)
            {
                listener.OnPurchaseFailed(p, p == null ? PurchaseFailureReason.ProductUnavailable : PurchaseFailureReason.PaymentDeclined);
                return;
            }
            bought.Add(p);
            listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = p });
        }

        public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;

        public void RestoreTransactions(Action<bool> callback) =>
            callback(bought.Exists(p => p.definition.type == ProductType.NonConsumable));
    }
}
