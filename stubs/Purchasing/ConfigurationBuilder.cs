// Stand-in for Unity IAP's StandardPurchasingModule (the store the app sells through) and
// ConfigurationBuilder (the list of products the app asks that store for).
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public class StandardPurchasingModule
	{
		static StandardPurchasingModule instance;

		/// <summary>
		/// Test switch, reachable only from the Tests assembly: when true this store takes payment,
		/// so InitiatePurchase hands the product to ProcessPurchase. Otherwise every payment is declined.
		/// </summary>
		internal bool paysForTests;

		/// <summary>Non-consumables this store has been paid for, by product id (what a restore hands back).</summary>
		internal readonly HashSet<string> owned = new HashSet<string>();

		StandardPurchasingModule() { }

		public static StandardPurchasingModule Instance()
		{
			if (instance == null) instance = new StandardPurchasingModule();
			return instance;
		}
	}

	public class ConfigurationBuilder
	{
		internal readonly StandardPurchasingModule module;
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

		ConfigurationBuilder(StandardPurchasingModule module)
		{
			this.module = module;
		}

		public static ConfigurationBuilder Instance(StandardPurchasingModule module)
		{
			return new ConfigurationBuilder(module);
		}

		/// <summary>Adds (or replaces) a product; with no per-store ids its store id is its id.</summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.RemoveAll(p => p.id == id);
			products.Add(new ProductDefinition(id, id, type));
			return this;
		}
	}
}
