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
			// FormattedPrice must be a bare number here; a value carrying a currency symbol or
			// code makes float.Parse throw.
			float price = float.Parse (_productData.FormattedPrice);
			// Per-day price assumes 30-day months, so 2.99 for 1 month shows "0.10".
			_pricePerDayLabel.text = string.Format (LanguageManager.Instance.GetTextValue ("Store.Subscribe.Desc"), LanguageManager.Instance.GetTextValue ("Store.Subscribe.Desc.Currency"), (price / _monthCount / 30f).ToString ("#0.00"));
		}
	}
}
