/*
 * Product data for subscriptions. It only sets ProductType to Subscription and adds no stored
 * state.
 */
using System;
using UnityEngine;

namespace Store
{
	public class SubscriptionProductData : AbstractProductData
	{
		public SubscriptionProductData (InAppProduct inApp, string inAppId, bool isActive, string prefsName, string defaultPrice, string defaultCurrency, Action onPurchaseAction) : base (inApp, inAppId, isActive, prefsName, defaultPrice, defaultCurrency, onPurchaseAction)
		{
			ProductType = InAppProductType.Subscription;
		}

	}
}
