// Stand-in for Unity IAP: the store's products, each priced 1.99 USD, with a fake receipt once bought.
namespace UnityEngine.Purchasing
{
	public class ProductDefinition
	{
		public string id { get; }
		public ProductType type { get; }

		internal ProductDefinition(string id, ProductType type)
		{
			this.id = id;
			this.type = type;
		}
	}

	public class ProductMetadata
	{
		public decimal localizedPrice { get; }
		public string isoCurrencyCode { get; }
		public string localizedTitle { get; }

		internal ProductMetadata(string id)
		{
			// Every product gets the same fixed price, currency and title here, whereas a real
			// store reports each product's own.
			localizedPrice = 1.99m;
			isoCurrencyCode = "USD";
			localizedTitle = "Title of " + id;
		}
	}

	public class Product
	{
		public ProductDefinition definition { get; }
		public ProductMetadata metadata { get; }
		public string receipt { get; internal set; }

		public bool hasReceipt
		{
			get { return receipt != null; }
		}

		internal Product(ProductDefinition definition)
		{
			this.definition = definition;
			metadata = new ProductMetadata(definition.id);
		}
	}

	public class ProductCollection
	{
		public Product[] all { get; }

		internal ProductCollection(Product[] all)
		{
			this.all = all;
		}

		public Product WithID(string id)
		{
			foreach (Product product in all)
			{
				if (product.definition.id == id)
					return product;
			}
			return null;
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; }

		internal PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}
	}
}
