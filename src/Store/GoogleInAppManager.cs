/*
 * Drives Google Play billing on Android in a fixed chain: the constructor registers every product
 * and connects, the setup callback requests product details, and the details callback copies
 * localized prices into product data and then restores purchases. Both setup callbacks remove
 * themselves, so each step runs once per connection. Purchases go through Purchase or Subscribe by
 * product type, and the success handler grants the item and consumes consumables.
 */
using System;
using SA.Common.Pattern;
using UnityEngine;

namespace Store
{
	public class GoogleInAppManager : AbstractInAppManager
	{
		public GoogleInAppManager()
		{
			// On other platforms the constructor does nothing, so no callbacks are registered and
			// no prices are loaded.
			if (Application.platform == RuntimePlatform.Android)
			{
				// Subscribed before Connect so no setup or purchase result is missed.
				AndroidInAppPurchaseManager.ActionProductPurchased += PurchaseSuccessful;
				AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
			    
				foreach (var productData in InAppController.InAppDic.GetInAppsList())
				{
					AndroidInAppPurchaseManager.Client.AddProduct(productData.InAppId);
					InAppController.DebugMessage(string.Format("Added product: {0}", productData.InAppId));
				}
			    
				AndroidInAppPurchaseManager.Client.Connect("YOUR_GOOGLE_PLAY_BASE64_PUBLIC_KEY");
			}
		}

		private void OnBillingConnected(BillingResult result)
		{
			AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;

			if (result.IsSuccess)
			{
				InAppController.DebugMessage("OnBillingConnected successes");
				AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
				AndroidInAppPurchaseManager.Client.RetrieveProducDetails();
			}
			else
			{
				InAppController.DebugMessage("OnBillingConnected failed with error: " + result.Message);
			}
		}

		private void OnRetrieveProductsFinised(BillingResult result)
		{
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;
			if (result.IsSuccess)
			{
				InAppController.DebugMessage("OnRetrieveProductsFinised successes");
				InAppController.DebugMessage("Products count = " + AndroidInAppPurchaseManager.Client.Inventory.Products.Count);
				foreach (var product in AndroidInAppPurchaseManager.Client.Inventory.Products)
				{
					InAppController.DebugMessage(product.SKU + " / " + product.LocalizedPrice);  
					var productData = InAppController.InAppDic.GetDataByInAppId(product.SKU);
					// SKUs with no matching product data are logged and skipped rather than
					// stopping the loop.
					if (productData != null)
					{
						productData.SetPrice(product.LocalizedPrice);
						productData.CurrencyCode.Value = product.PriceCurrencyCode;
					}
					else
					{
						InAppController.DebugMessage("Not found product data for SKU: " + product.SKU);
					}
				}
			    
				// Listeners such as price buttons refresh here, after all prices are set.
				InAppController.ProductListReceived();
			    
				StartRestorePurchases();
			}
			else
			{
				InAppController.DebugMessage("OnRetrieveProductsFinised failed with error: " + result.Message);
			}
		}
        
		protected override void StartPurchase(InAppProduct productId)
		{
			var productData = InAppController.InAppDic.GetObject(productId);
			// A product type not listed here starts no store request.
			switch (productData.ProductType)
			{
					case InAppProductType.Consumable:
					case InAppProductType.NonConsumable:
						AndroidInAppPurchaseManager.Client.Purchase(productData.InAppId);
						break;
					case InAppProductType.Subscription:
						AndroidInAppPurchaseManager.Client.Subscribe(productData.InAppId);
						break;
			}
		}

		private void PurchaseSuccessful(BillingResult result)
		{
			// Called for failed results too, so the store connection is hidden either way.
			HideConnectionToStore();
			
			if(result.IsSuccess)
			{                
				var productData = InAppController.InAppDic.GetDataByInAppId(result.Purchase.SKU);
				ComplitePurchase(productData.InAppId);
                    
				InAppController.SuccesBuy.Show();

				if (productData.ProductType == InAppProductType.Consumable)
				{
					InAppController.DebugMessage(productData.InAppId + " consumed");
					// Consuming lets Google Play sell the same consumable again.
					AndroidInAppPurchaseManager.Client.Consume(productData.InAppId);
				}
			}
		}
        
		/// <summary>
		/// Walks purchases already held in the inventory: purchased consumables are consumed,
		/// non-consumables are granted again through ComplitePurchase, and subscriptions are left
		/// alone.
		/// </summary>
		protected override void StartRestorePurchases()
		{
			foreach (var entry in AndroidInAppPurchaseManager.Client.Inventory.Purchases)
			{
				if (entry.State == GooglePurchaseState.Purchased)
				{
					var productData = InAppController.InAppDic.GetDataByInAppId(entry.SKU);
                        
					switch (productData.ProductType)
					{
						case InAppProductType.Consumable:
							InAppController.DebugMessage(productData.InAppId + " consumed");
							AndroidInAppPurchaseManager.Client.Consume(productData.InAppId);
							break;
						case InAppProductType.NonConsumable:
							InAppController.DebugMessage(entry.SKU + " restored");
							ComplitePurchase(entry.SKU);
							break;
						case InAppProductType.Subscription:
                            
							break;
					}
				}
			}
		}
	}
}
