/*
 * Describes one in-app product and keeps its price text in player prefs under keys built from
 * PrefsName. Price, currency and a preformatted price are stored separately. FormattedPrice
 * prefers the preformatted string and otherwise joins price and currency. Subclasses set
 * ProductType.
 */
using System;
using UnityEngine;

namespace Store
{
	public abstract class AbstractProductData
	{
		/// <summary>
		/// Each key is PrefsName with a suffix. For example, PrefsName "GOLD" gives the key
		/// "GOLD_PRICE".
		/// </summary>
		private const string PricePrefsFormat = "{0}_PRICE";
		private const string CurrencyPrefsFormat = "{0}_CURRENCY";
		private const string FormattedPricePrefsFormat = "{0}_FORMATTED_PRICE";
		private const string CurrencyCodePrefsFormat = "{0}_CURRENCY_CODE";
		public InAppProduct InApp;
		public string InAppId;
		public InAppProductType ProductType;
		public string PrefsName;
		public bool IsActive;
		public string DefaultPrice;
		public string DefaultCurrency;
		SerializedPrefsString AndroidFormattedPrice;
		SerializedPrefsString Price;
		SerializedPrefsString Currency;
		public SerializedPrefsString CurrencyCode;



		public Action OnPurchaseAction;

		public AbstractProductData(InAppProduct inApp, string inAppId, bool isActive, string prefsName, string defaultPrice, string defaultCurrency, Action onPurchaseAction)
		{
			InApp = inApp;
			InAppId = inAppId;
			IsActive = isActive;
			PrefsName = prefsName;
			DefaultPrice = defaultPrice;
			DefaultCurrency = defaultCurrency;
			OnPurchaseAction = onPurchaseAction;
			AndroidFormattedPrice = new SerializedPrefsString (string.Format (FormattedPricePrefsFormat, PrefsName),  DefaultPrice);
			Price = new SerializedPrefsString (String.Format (PricePrefsFormat, PrefsName), DefaultPrice);
			Currency = new SerializedPrefsString (String.Format (CurrencyPrefsFormat, PrefsName), DefaultCurrency);
			CurrencyCode = new SerializedPrefsString (String.Format (CurrencyCodePrefsFormat, PrefsName), string.Empty);
		}

		public string FormattedPrice {
			get {
				// An empty stored formatted price falls back to price and currency, so "0.99" and
				// "USD" give "0.99 USD".
				if (string.IsNullOrEmpty (AndroidFormattedPrice.Value)) {
					return string.Format ("{0} {1}", Price.Value, Currency.Value);
				} else {
					return AndroidFormattedPrice.Value;
				}
			}
		}

		/// <summary>
		/// This overload fills the fallback parts. The one-argument overload sets the preformatted
		/// text, which FormattedPrice uses first when it is not empty.
		/// </summary>
		public void SetPrice (string price, string currency)
		{
			Price.Value = price;
			Currency.Value = currency;
		}

		public void SetPrice (string formattedPrice)
		{
			AndroidFormattedPrice.Value = formattedPrice;
		}
	}
}
