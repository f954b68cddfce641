/*
 * Product data for consumable purchases. It only sets the product type, and unlike the
 * non-consumable type it keeps no purchased flag in player prefs.
 */
using System;
using UnityEngine;


namespace Store
{
	/// <summary>
	/// Concumable product data (химикаты)
	/// </summary>
	public sealed class ConcumableProductData : AbstractProductData
	{
		public ConcumableProductData (InAppProduct inApp, string inAppId, bool isActive, string prefsName, string defaultPrice, string defaultCurrency, Action onPurchaseAction) : base (inApp, inAppId, isActive, prefsName, defaultPrice, defaultCurrency, onPurchaseAction)
		{
			ProductType = InAppProductType.Consumable;
		}
	}
}
