/*
 * Store button that buys one configured product and shows its price, refreshing when the product
 * list arrives or that product is bought.
 */
using UnityEngine;

namespace Store
{
	public class InAppPurchaseProductButton : AbstractButton
	{
		[SerializeField] 
		private InAppProduct _productType;
		[SerializeField] 
		private tk2dTextMesh _priceTextMesh;

		protected AbstractProductData _productData;

		/// <summary>
		/// Event subscriptions are paired with OnDisable so a disabled button gets no refreshes.
		/// </summary>
		protected override void OnEnable()
		{
			base.OnEnable();
			InAppController.OnProductListReceived += PriceRefresh;
			InAppController.OnPurchaseSuccesses += PurchaseComplete;
		}

		protected override void OnDisable()
		{
			base.OnDisable();
            InAppController.OnProductListReceived -= PriceRefresh;
            InAppController.OnPurchaseSuccesses -= PurchaseComplete;
		}

		protected override void Start()
		{
			_productData = InAppController.InAppDic.GetObject(_productType);
			PriceRefresh();
		}

		/// <summary>
		/// Purchase events for other products are ignored.
		/// </summary>
		void PurchaseComplete(InAppProduct productType)
		{
			if (productType == _productType)
			{
				PriceRefresh();
			}
		}

		protected virtual void PriceRefresh()
		{
			// Without a price text mesh the button still works but shows no price.
			if (_priceTextMesh == null) return;
            
			switch (_productData.ProductType)
			{
				case InAppProductType.Consumable:
				{
					SetPriceText(_productData.FormattedPrice);
					break;
				}
				case InAppProductType.NonConsumable:
				{
					// A bought non-consumable disables the collider so it can't be pressed again,
					// and shows the localized bought text instead of a price.
					if ((_productData as NonConcumableProductData).IsPurchased.Value)
					{
						GetComponent<Collider>().enabled = false;
						_priceTextMesh.text = SmartLocalization.LanguageManager.Instance.GetTextValue("Common.Bought");
					}
					else
					{
						SetPriceText(_productData.FormattedPrice);
					}
					break;
				}
				default:
				{
					SetPriceText(_productData.FormattedPrice);
					break;
				}
			}
		}

		private void SetPriceText(string formattedPrice)
		{
			_priceTextMesh.text = formattedPrice;
		}

		protected override void ButtonAction()
		{
			InAppController.PurchaseProduct(_productType);
		}
	}
}
