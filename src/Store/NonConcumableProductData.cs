/*
 * Product data for non-consumable purchases. It adds a purchased flag kept in player prefs under
 * PrefsName plus "_ADD", which starts as false.
 */
using System;
using UnityEngine;

namespace Store
{
	/// <summary>
	/// Non concumable product data (no-ads,eddress)
	/// </summary>
	public sealed class NonConcumableProductData : AbstractProductData
	{
		private const string IsPurcasedPrefsFormat = "{0}_ADD";
		/// <summary>
		/// AbstractInAppManager.ComplitePurchase sets this to true when a purchase of this product
		/// type completes.
		/// </summary>
		public SerializedPrefsBool IsPurchased;
		public NonConcumableProductData (InAppProduct inApp, string inAppId, bool isActive, string prefsName, string defaultPrice, string defaultCurrency, Action onPurchaseAction) : base (inApp, inAppId, isActive, prefsName, defaultPrice, defaultCurrency, onPurchaseAction)
		{
			ProductType = InAppProductType.NonConsumable;
			IsPurchased = new SerializedPrefsBool (string.Format (IsPurcasedPrefsFormat, PrefsName), false);
		}
	}
}
