// Stand-in for the Unity billing service (UnityEngine.Purchasing): no store here, so purchases answer unpaid unless a test sets UnityPurchasing.TestPaid; not the real service.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing {
	public enum ProductType {
		Consumable,
		NonConsumable,
		Subscription
	}

	public enum PurchaseProcessingResult {
		Complete,
		Pending
	}

	public enum PurchaseFailureReason {
		PurchasingUnavailable,
		ProductUnavailable,
		PaymentDeclined,
		UserCancelled,
		Unknown
	}

	public enum InitializationFailureReason {
		PurchasingUnavailable,
		NoProductsAvailable,
		AppNotKnown
	}

	public interface IPurchasingModule {
	}

	public class StandardPurchasingModule : IPurchasingModule {
		static StandardPurchasingModule instance;

		public static StandardPurchasingModule Instance () {
			if (instance == null)
				instance = new StandardPurchasingModule();
			return instance;
		}
	}

	public static class AppleAppStore {
		public const string Name = "AppleAppStore";
	}

	public static class GooglePlay {
		public const string Name = "GooglePlay";
	}

	// Store-specific product ids, by store name.
	public class IDs : IEnumerable<KeyValuePair<string, string>> {
		readonly Dictionary<string, string> ids = new Dictionary<string, string>();

		public void Add (string id, params string[] stores) {
			foreach (string store in stores)
				ids[store] = id;
		}

		public IEnumerator<KeyValuePair<string, string>> GetEnumerator () {
			return ids.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator () {
			return GetEnumerator();
		}
	}

	public class ConfigurationBuilder {
		internal readonly List<Product> products = new List<Product>();

		ConfigurationBuilder () {
		}

		public static ConfigurationBuilder Instance (IPurchasingModule module) {
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct (string id, ProductType type) {
			return AddProduct(id, type, null);
		}

		// No store is chosen here, so the store-specific id stays the product id.
		public ConfigurationBuilder AddProduct (string id, ProductType type, IDs storeIDs) {
			products.RemoveAll(p => p.definition.id == id);
			products.Add(new Product(new ProductDefinition(id, id, type)));
			return this;
		}
	}

	public class ProductDefinition {
		public string id { get; private set; }
		public string storeSpecificId { get; private set; }
		public ProductType type { get; private set; }

		internal ProductDefinition (string id, string storeSpecificId, ProductType type) {
			this.id = id;
			this.storeSpecificId = storeSpecificId;
			this.type = type;
		}
	}

	// Only what the builder was given: no store answers, so there are no titles or prices.
	public class ProductMetadata {
		public string localizedPriceString { get; private set; } = "";
		public string localizedTitle { get; private set; } = "";
		public string localizedDescription { get; private set; } = "";
		public string isoCurrencyCode { get; private set; } = "";
		public decimal localizedPrice { get; private set; }
	}

	public class Product {
		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		public bool availableToPurchase { get; private set; }
		public string transactionID { get; private set; }
		public string receipt { get; private set; }

		internal Product (ProductDefinition definition) {
			this.definition = definition;
			metadata = new ProductMetadata();
			// Every product is offered as purchasable here; in Unity IAP this flag comes from the
			// store's answer and is false for products the store does not know.
			availableToPurchase = true;
		}
	}

	public class ProductCollection {
		readonly Product[] products;

		internal ProductCollection (Product[] products) {
			this.products = products;
		}

		public Product[] all {
			get { return products; }
		}

		public Product WithID (string id) {
			return Array.Find(products, p => p.definition.id == id);
		}
	}

	public class PurchaseEventArgs {
		public Product purchasedProduct { get; private set; }

		internal PurchaseEventArgs (Product purchasedProduct) {
			this.purchasedProduct = purchasedProduct;
		}
	}

	public interface IStoreListener {
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed (InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e);
		void OnPurchaseFailed (Product i, PurchaseFailureReason p);
	}

	public interface IStoreController {
		ProductCollection products { get; }
		void InitiatePurchase (Product product);
	}

	public interface IStoreExtension {
	}

	public interface IAppleExtensions : IStoreExtension {
		void RestoreTransactions (Action<bool> callback);
	}

	public interface IExtensionProvider {
		T GetExtension<T> () where T : IStoreExtension;
	}

	public static class UnityPurchasing {
		// Set only by a test: purchases then answer paid (ProcessPurchase) instead of declined.
		public static bool TestPaid { get; set; }

		// The listener hears OnInitialized on the next frame, as a store answers later.
		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder) {
			StoreController controller = new StoreController(listener, new ProductCollection(builder.products.ToArray()));
			// This stub never calls OnInitializeFailed, whereas Unity IAP calls it when the store
			// cannot be reached or offers no products.
			PurchasingRunner.Later(() => {
				if (listener is Object unityObject && unityObject == null)
					return;
				listener.OnInitialized(controller, new ExtensionProvider());
			});
		}
	}

	class StoreController : IStoreController {
		readonly IStoreListener listener;

		internal StoreController (IStoreListener listener, ProductCollection products) {
			this.listener = listener;
			this.products = products;
		}

		public ProductCollection products { get; private set; }

		public void InitiatePurchase (Product product) {
			// The listener hears the result before InitiatePurchase returns, whereas a real store
			// answers later. ProcessPurchase's return value is ignored, so a Pending answer
			// changes nothing here.
			if (product == null || Array.IndexOf(products.all, product) < 0)
				listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
			else if (UnityPurchasing.TestPaid)
				listener.ProcessPurchase(new PurchaseEventArgs(product));
			else
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
		}
	}

	class ExtensionProvider : IExtensionProvider, IAppleExtensions {
		public T GetExtension<T> () where T : IStoreExtension {
			return this is T extension ? extension : default(T);
		}

		// There is no store account here, so nothing is restored.
		public void RestoreTransactions (Action<bool> callback) {
			callback(false);
		}
	}

	// Hidden object that runs the store's answers on the next frame.
	class PurchasingRunner : MonoBehaviour {
		static PurchasingRunner runner;
		readonly List<Action> pending = new List<Action>();

		internal static void Later (Action action) {
			if (runner == null) {
				GameObject holder = new GameObject("~UnityPurchasing");
				Object.DontDestroyOnLoad(holder);
				runner = holder.AddComponent<PurchasingRunner>();
			}
			runner.pending.Add(action);
		}

		void Update () {
			Action[] due = pending.ToArray();
			pending.Clear();
			foreach (Action action in due)
				action();
		}
	}
}
