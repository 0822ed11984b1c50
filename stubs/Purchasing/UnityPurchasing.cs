// Stand-in for Unity IAP (UnityEngine.Purchasing), headless and unpaid: the store initializes on a
// later frame with the configured products but knows no prices (empty price string, no
// currency), and every purchase fails on a later frame with PurchasingUnavailable. Only a test's own
// call, UnityPurchasing.SucceedNextPurchaseForTest(productId), makes the next purchase of that
// product succeed (ProcessPurchase on a later frame). No key, setting, date or start passes it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Purchasing
{
	/// <summary>
	/// Unity IAP also has NonConsumable and Subscription; only Consumable exists here.
	/// </summary>
	public enum ProductType { Consumable }

	public enum PurchaseProcessingResult { Complete }

	/// <summary>
	/// Unity IAP has more reasons, such as UserCancelled; here PurchasingUnavailable is the only
	/// one.
	/// </summary>
	public enum PurchaseFailureReason { PurchasingUnavailable }

	public enum InitializationFailureReason { NoProductsAvailable }

	public interface IPurchasingModule {}

	public interface IExtensionProvider {}

	public class StandardPurchasingModule : IPurchasingModule
	{
		static readonly StandardPurchasingModule s_Instance = new StandardPurchasingModule();
		public static StandardPurchasingModule Instance() { return s_Instance; }
	}

	public class ProductDefinition
	{
		public string id { get; private set; }

		/// <summary>
		/// The type argument is dropped here; Unity IAP's ProductDefinition keeps it as a property.
		/// </summary>
		public ProductDefinition(string id, ProductType type)
		{
			this.id = id;
		}
	}

	/// <summary>What the store tells about a product; here no price is known.</summary>
	public class ProductMetadata
	{
		public string localizedPriceString { get { return string.Empty; } }
		public string isoCurrencyCode { get { return string.Empty; } }
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		public bool availableToPurchase { get; internal set; }
		public string transactionID { get; internal set; }

		internal Product(ProductDefinition definition)
		{
			this.definition = definition;
			metadata = new ProductMetadata();
			// availableToPurchase is always true here; in Unity IAP the store sets it for each
			// product.
			availableToPurchase = true;
		}
	}

	public class ProductCollection
	{
		readonly List<Product> m_Products = new List<Product>();

		internal ProductCollection(IEnumerable<Product> products)
		{
			m_Products.AddRange(products);
		}

		public Product[] all { get { return m_Products.ToArray(); } }

		public Product WithID(string id)
		{
			foreach (Product p in m_Products)
				if (p.definition.id == id)
					return p;
			return null;
		}
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> m_Products = new List<ProductDefinition>();

		ConfigurationBuilder() {}

		/// <summary>
		/// Both module arguments are ignored here; in Unity IAP they set up the stores the builder
		/// uses.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			foreach (ProductDefinition d in m_Products)
				if (d.id == id)
					return this;
			m_Products.Add(new ProductDefinition(id, type));
			return this;
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }
		internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
	}

	public interface IStoreListener
	{
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public static class UnityPurchasing
	{
		static readonly List<string> s_ApprovedForTest = new List<string>();
		static int s_Transactions;

		static UnityPurchasing() { Engine.Resetting += s_ApprovedForTest.Clear; }

		/// <summary>Starts the store: OnInitialized on a later frame, with unpriced products.</summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			List<Product> products = new List<Product>();
			foreach (ProductDefinition d in builder.m_Products)
				products.Add(new Product(d));
			StoreController controller = new StoreController(listener, new ProductCollection(products));
			Engine.Later(() => {
				if (products.Count == 0)
					listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
				else
					listener.OnInitialized(controller, new ExtensionProvider());
			});
		}

		/// <summary>Test-facing: the next purchase of that product succeeds instead of failing.</summary>
		public static void SucceedNextPurchaseForTest(string productId)
		{
			s_ApprovedForTest.Add(productId);
		}

		internal static bool TakeApproval(string productId)
		{
			return s_ApprovedForTest.Remove(productId);
		}

		internal static string NextTransactionId()
		{
			s_Transactions++;
			return "test-transaction-" + s_Transactions;
		}

		class ExtensionProvider : IExtensionProvider {}

		class StoreController : IStoreController
		{
			readonly IStoreListener m_Listener;
			public ProductCollection products { get; private set; }

			public StoreController(IStoreListener listener, ProductCollection products)
			{
				m_Listener = listener;
				this.products = products;
			}

			public void InitiatePurchase(Product product)
			{
				if (product == null)
					return;
				bool approved = TakeApproval(product.definition.id);
				Engine.Later(() => {
					if (approved) {
						product.transactionID = NextTransactionId();
						// The returned result is discarded here; in Unity IAP a Pending result
						// keeps the transaction open until ConfirmPendingPurchase is called.
						m_Listener.ProcessPurchase(new PurchaseEventArgs(product));
					} else {
						Debug.Log("[Purchasing] purchase failed: " + product.definition.id);
						m_Listener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable);
					}
				});
			}
		}
	}
}
