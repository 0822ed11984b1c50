// Stand-in for Unity IAP (UnityEngine.Purchasing), headless and unpaid: the store initializes on a
// later frame with the configured products but knows no prices (empty price string, price 0, no
// currency), and every purchase fails on a later frame with PurchasingUnavailable. Only a test's own
// call, UnityPurchasing.SucceedNextPurchaseForTest(productId), makes the next purchase of that
// product succeed (ProcessPurchase on a later frame). No key, setting, date or start passes it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }

	public enum PurchaseProcessingResult { Complete, Pending }

	public enum PurchaseFailureReason
	{
		PurchasingUnavailable,
		ExistingPurchasePending,
		ProductUnavailable,
		SignatureInvalid,
		UserCancelled,
		PaymentDeclined,
		DuplicateTransaction,
		Unknown
	}

	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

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
		public string storeSpecificId { get { return id; } }
		public ProductType type { get; private set; }

		public ProductDefinition(string id, ProductType type)
		{
			this.id = id;
			this.type = type;
		}
	}

	/// <summary>What the store tells about a product; here no price is known.</summary>
	public class ProductMetadata
	{
		public string localizedPriceString { get; private set; }
		public string localizedTitle { get; private set; }
		public string localizedDescription { get; private set; }
		public string isoCurrencyCode { get; private set; }
		public decimal localizedPrice { get; private set; }

		public ProductMetadata(string priceString, string title, string description, string currencyCode, decimal localizedPrice)
		{
			localizedPriceString = priceString;
			localizedTitle = title;
			localizedDescription = description;
			isoCurrencyCode = currencyCode;
			this.localizedPrice = localizedPrice;
		}
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		public bool availableToPurchase { get; internal set; }
		public string transactionID { get; internal set; }
		public bool hasReceipt { get { return !string.IsNullOrEmpty(receipt); } }
		public string receipt { get; internal set; }

		internal Product(ProductDefinition definition)
		{
			this.definition = definition;
			metadata = new ProductMetadata(string.Empty, string.Empty, string.Empty, string.Empty, 0m);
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

		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			return new ConfigurationBuilder();
		}

		public HashSet<ProductDefinition> products { get { return new HashSet<ProductDefinition>(m_Products); } }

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
		void InitiatePurchase(string productId);
		void ConfirmPendingPurchase(Product product);
	}

	public static class UnityPurchasing
	{
		static List<Action> s_Queue = new List<Action>();
		static readonly List<string> s_ApprovedForTest = new List<string>();
		static bool s_Hooked;
		static int s_Transactions;

		/// <summary>Starts the store: OnInitialized on a later frame, with unpriced products.</summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			List<Product> products = new List<Product>();
			foreach (ProductDefinition d in builder.m_Products)
				products.Add(new Product(d));
			StoreController controller = new StoreController(listener, new ProductCollection(products));
			Later(() => {
				if (products.Count == 0)
					listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
				else
					listener.OnInitialized(controller, new ExtensionProvider());
			});
		}

		/// <summary>Test-facing: the next purchase of that product succeeds instead of failing.</summary>
		public static void SucceedNextPurchaseForTest(string productId)
		{
			Hook();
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

		internal static void Later(Action a_action)
		{
			Hook();
			s_Queue.Add(a_action);
		}

		static void Hook()
		{
			if (s_Hooked)
				return;
			s_Hooked = true;
			Engine.Frame += OnFrame;
			Engine.Resetting += () => { s_Queue.Clear(); s_ApprovedForTest.Clear(); };
		}

		static void OnFrame()
		{
			if (s_Queue.Count == 0)
				return;
			List<Action> due = s_Queue;
			s_Queue = new List<Action>();
			foreach (Action a in due) {
				try {
					a();
				} catch (Exception e) {
					Debug.Log("Purchasing callback threw: " + e);
				}
			}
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

			public void InitiatePurchase(string productId)
			{
				Product p = products.WithID(productId);
				if (p == null) {
					Debug.Log("[Purchasing] unknown product " + productId);
					return;
				}
				InitiatePurchase(p);
			}

			public void InitiatePurchase(Product product)
			{
				if (product == null)
					return;
				bool approved = TakeApproval(product.definition.id);
				Later(() => {
					if (approved) {
						product.transactionID = NextTransactionId();
						product.receipt = "{\"Store\":\"fake\",\"TransactionID\":\"" + product.transactionID + "\"}";
						m_Listener.ProcessPurchase(new PurchaseEventArgs(product));
					} else {
						Debug.Log("[Purchasing] purchase failed: " + product.definition.id);
						m_Listener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable);
					}
				});
			}

			public void ConfirmPendingPurchase(Product product) {}
		}
	}
}
