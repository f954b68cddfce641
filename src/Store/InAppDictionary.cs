/*
 * Keeps a fixed list of the two non-consumable products, filled once by the constructor, and looks
 * entries up by enum value or by store id with a linear search that gives null on a miss.
 */
using System.Collections.Generic;
using System.Linq;

namespace Store
{
	/// <summary>
	/// The products on sale. Both are non-consumable: once bought (or restored) they stay owned.
	/// </summary>
	public sealed class InAppDictionary : AbstractFactory<AbstractProductData, InAppProduct>
	{
		private readonly List<AbstractProductData> _products = new List<AbstractProductData>();

		public InAppDictionary()
		{
			Filling();
		}

		protected override void Filling()
		{
			AddNonConsumable(InAppProduct.unlockAll, "unlock_all", "UNLOCK_ALL", "2.99");
			AddNonConsumable(InAppProduct.license, "license", "LICENSE", "4.99");
		}

		public override AbstractProductData GetObject(InAppProduct value)
		{
			return _products.FirstOrDefault(a => a.InApp == value);
		}

		/// <summary>
		/// Ids are matched exactly, case included, so an id that Filling never added gives null.
		/// </summary>
		public AbstractProductData GetDataByInAppId(string inAppId)
		{
			return _products.FirstOrDefault(a => a.InAppId == inAppId);
		}

		public IEnumerable<AbstractProductData> GetInAppsList()
		{
			// Hands out the list itself, not a copy.
			return _products;
		}

		private void AddNonConsumable(InAppProduct product, string inAppId, string prefsName, string price)
		{
			_products.Add(new NonConcumableProductData(product, inAppId, true, prefsName, price, "USD", null));
		}
	}
}
