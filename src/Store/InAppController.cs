using System;
using UnityEngine;

namespace Store
{
	/// <summary>
	/// Entry point of the store: holds the products, forwards purchases and restores to the
	/// platform manager (Google Play on this Android build) and announces their results.
	/// </summary>
	public class InAppController : SingletonMonoBehaviour<InAppController>
	{
		private const string StoreTitle = "Store";

		public static readonly MobileSystemDialog SuccesBuy = new MobileSystemDialog(StoreTitle, "Thank you for your purchase!");
		public static readonly MobileSystemDialog SuccesRestore = new MobileSystemDialog(StoreTitle, "Your purchases have been restored.");
		public static readonly MobileSystemDialog AlreadyRestored = new MobileSystemDialog(StoreTitle, "Your purchases are already restored.");
		public static readonly MobileSystemDialog NothingToRestore = new MobileSystemDialog(StoreTitle, "There are no purchases to restore.");

		public static readonly InAppDictionary InAppDic = new InAppDictionary();

		private AbstractInAppManager _manager;

		public static event Action<InAppProduct> OnPurchaseSuccesses;

		public static event Action OnProductListReceived;

		/// <summary>
		/// Either product opens every game.
		/// </summary>
		public bool IsUnlockedAll
		{
			get { return IsPurchased(InAppProduct.unlockAll) || IsPurchased(InAppProduct.license); }
		}

		protected override void OnAwake()
		{
			_manager = new GoogleInAppManager();
			_manager.Init();
		}

		public static void PurchaseProduct(InAppProduct product)
		{
			Instance._manager.PurchaseProduct(product);
		}

		/// <summary>
		/// Google's restore answers at once from the inventory and tells nothing itself: the dialog is chosen here.
		/// </summary>
		public static void RestorePurchases()
		{
			bool owned = Instance.IsUnlockedAll;
			Instance._manager.RestorePurchases();
			(Instance.IsUnlockedAll ? (owned ? AlreadyRestored : SuccesRestore) : NothingToRestore).Show();
			HideConnectionToStore();
		}

		public static void StartCheckRestoredTransaction()
		{
			Instance._manager.CheckRestoredTransaction();
		}

		public static void PurchaseSuccesses(InAppProduct product)
		{
			if (OnPurchaseSuccesses != null)
			{
				OnPurchaseSuccesses(product);
			}
		}

		public static void ProductListReceived()
		{
			if (OnProductListReceived != null)
			{
				OnProductListReceived();
			}
		}

		/// <summary>
		/// The manager may answer while it is still being built, before it is stored.
		/// </summary>
		public static void ShowConnectionToStore()
		{
			DebugMessage("connecting to the store");
			Instance._manager?.ShowProgressActivity();
		}

		public static void HideConnectionToStore()
		{
			DebugMessage("store connection indicator hidden");
			Instance._manager?.HideProgressActivity();
		}

		public static void DebugMessage(string message)
		{
			Debug.Log("InApp: " + message);
		}

		private static bool IsPurchased(InAppProduct product)
		{
			return InAppDic.GetObject<NonConcumableProductData>(product).IsPurchased.Value;
		}
	}
}
