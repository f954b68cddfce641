using UnityEngine;
using Store;

namespace Store
{
	//Абстрактный менеджер, чтобы определить универсальные методы
	public abstract class AbstractInAppManager
	{
		public void Init ()
		{
			InAppController.DebugMessage ("Init");
		}

		/// <summary>
		/// Purchases the product.
		/// </summary>
		/// <param name="productType">Product.</param>
		public void PurchaseProduct (InAppProduct productType)
		{
			// The connecting indicator is shown before the store call so it is already visible if
			// the store answers at once.
			ShowConnectionToStore ();
			StartPurchase (productType);
		}

		/// <summary>
		/// Raises the purchase complete event.
		/// </summary>
		/// <param name="productId">Product id.</param>
		protected void ComplitePurchase (string productId)
		{
			// The product is looked up by store id, so every id the store reports must be
			// registered in InAppDic.
			var product = InAppController.InAppDic.GetDataByInAppId (productId);

			if (product.OnPurchaseAction != null) {
				product.OnPurchaseAction ();				
			}
			// Only non-consumables persist ownership; consumables and subscriptions record nothing
			// here.
			if (product.ProductType == InAppProductType.NonConsumable) {
				(product as NonConcumableProductData).IsPurchased.Value = true;
			}
			// Success is reported after the product action and the purchased flag are applied, so
			// listeners see the updated state.
			InAppController.PurchaseSuccesses (product.InApp);
		}


		protected abstract void StartPurchase (InAppProduct productType);

		/// <summary>
		/// Restores the purchases.
		/// </summary>
		public void RestorePurchases ()
		{
			// Same ordering as PurchaseProduct: indicator first, then the platform-specific
			// restore.
			ShowConnectionToStore ();
			StartRestorePurchases ();
		}

		protected abstract void StartRestorePurchases ();

		/// <summary>
		/// Check restored purchases when level loaded
		/// Метод необходим чтобы востанавливать восстановленные при запуске не корректно.При покупки при отстутствии соединения с ГП...
		/// </summary>
		public virtual void CheckRestoredTransaction ()
		{

		}

		protected void ShowConnectionToStore ()
		{
			InAppController.ShowConnectionToStore ();	
		}

		protected void HideConnectionToStore ()
		{
			InAppController.HideConnectionToStore ();
		}

		public virtual void ShowProgressActivity ()
		{

		}

		public virtual void HideProgressActivity ()
		{

		}
	}
}
