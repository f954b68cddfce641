using UnityEngine;
using Store;
using SmartLocalization;

namespace Store
{
	public class InAppPurchaseSubscribeButton : InAppPurchaseProductButton
	{
		[SerializeField]
		private int _monthCount;

		//такая зависимость нужна, чтобы показывать цены в месяц и тд
		[SerializeField]
		private tk2dTextMesh _pricePerDayLabel;


		protected override void PriceRefresh ()
		{
			base.PriceRefresh ();
			// The number is taken out of the store's formatted price, e.g. "$1.99" or "1,99 €".
			float price = float.Parse (System.Text.RegularExpressions.Regex.Match (_productData.FormattedPrice, @"\d+([.,]\d+)?").Value.Replace (',', '.'), System.Globalization.CultureInfo.InvariantCulture);
			// Per-day price assumes 30-day months, so 2.99 for 1 month shows "0.10".
			_pricePerDayLabel.text = string.Format (LanguageManager.Instance.GetTextValue ("Store.Subscribe.Desc"), LanguageManager.Instance.GetTextValue ("Store.Subscribe.Desc.Currency"), (price / _monthCount / 30f).ToString ("#0.00"));
		}
	}
}
