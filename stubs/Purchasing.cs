// Stand-in for Unity IAP (UnityEngine.Purchasing). Billing is not rebuilt: no store is reached and
// every purchase is answered unpaid (declined), so nothing is granted. Only the listener's own
// ProcessPurchase, called by a test, completes one.
namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PaymentDeclined }

    public class ProductDefinition
    {
        public string id;
    }

    public class Product
    {
        public ProductDefinition definition;
        public Product(string id) { definition = new ProductDefinition { id = id }; }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
    }

    public interface IExtensionProvider { }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        public static ConfigurationBuilder Instance(IPurchasingModule module) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type) => this;
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// This stub calls OnInitialized at once, inside Initialize, with null extensions, and
        /// ignores the builder's products. Unity IAP initializes asynchronously.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) =>
            listener.OnInitialized(new UnpaidStore(listener), null);

        class UnpaidStore : IStoreController
        {
            readonly IStoreListener listener;
            public UnpaidStore(IStoreListener listener) { this.listener = listener; }
            public void InitiatePurchase(string productId) => listener.OnPurchaseFailed(new Product(productId), PurchaseFailureReason.PaymentDeclined);
        }
    }
}
