/*
 * Store manager that keeps its product and restore state in static fields, shared across
 * instances. A purchase either runs at once when product data has arrived or is parked in the
 * cache fields while data is requested; failures hide the store connection and log the error.
 */
using UnityEngine;
using SA.Common.Pattern;

namespace Store
{
	public sealed class AppStoreInAppManager : AbstractInAppManager
	{
		static string[] _productIdentifiers;
		static int _countRestoredTransaction;
		static int _countAlreadyRestoredTransaction;
		static bool _isRecivedData = false;
		static bool _goToPurchaseAfterReceiveProductData;
		static AbstractProductData _cachedProductData;

		static void RequestProductData()
		{
		}

		private void ProductListReceivedFaild(string error)
		{
			HideConnectionToStore();
			InAppController.DebugMessage("Received product data failed with error: " + error);
		}

		protected override void StartPurchase(InAppProduct productType)
		{
			AbstractProductData productData = InAppController.InAppDic.GetObject(productType);
			
			if (_isRecivedData)
			{
				Purchase(productData);
			}
			else
			{
				// Remembers the product so the purchase can resume after product data arrives.
				_goToPurchaseAfterReceiveProductData = true;
				_cachedProductData = productData;
				RequestProductData();
			}
		}

		private void Purchase(AbstractProductData productData)
		{
		}

		void PurchaseCancelled(string error)
		{
			HideConnectionToStore();
			InAppController.DebugMessage("Purchase Cancelled with error: " + error);
		}
        
		void PurchaseFailed(string error)
		{
			HideConnectionToStore();
			InAppController.DebugMessage("Purchase Failed with error: " + error);
		}

		protected override void StartRestorePurchases()
		{
		}

		void RestoreTransactionsFinished()
		{
			InAppController.StartCheckRestoredTransaction();
		}

		/// <summary>
		/// Chooses one message: any newly restored transaction shows success, otherwise any already
		/// restored one shows that notice, otherwise nothing to restore; with counts 0 and 2 the
		/// second notice appears.
		/// </summary>
		public override void CheckRestoredTransaction()
		{
			if (_countRestoredTransaction > 0)
			{
				InAppController.SuccesRestore.Show();
			}
			else if (_countAlreadyRestoredTransaction > 0)
			{
				InAppController.AlreadyRestored.Show();
			}
			else
			{
				InAppController.NothingToRestore.Show();
			}

			// Runs after whichever message is shown.
			HideConnectionToStore();
		}

		void RestoreTransactionsFailed(string error)
		{
			HideConnectionToStore();
			InAppController.DebugMessage("Restore transactions failed with error: " + error);
		}

		public override void ShowProgressActivity()
		{
		}

		public override void HideProgressActivity()
		{
		}
	}
}
