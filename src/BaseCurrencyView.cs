/*
 * Button that shows the currency count in a text label. The label refreshes on Start and on each
 * currency-change event while the button is enabled, and subclasses extend every refresh through
 * OnUpdateLabel.
 */
using UnityEngine;
using UnityEngine.Events;

public class BaseCurrencyView : AbstractButton
{
	[SerializeField]
	protected tk2dTextMesh _currencyLabel;

	protected override void OnEnable()
	{
		base.OnEnable();
		CurrencyController.OnCurrencyCountChange += UpdateLabel;
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		CurrencyController.OnCurrencyCountChange -= UpdateLabel;
	}

	protected override void Start()
	{
		UpdateLabel();
	}

	private void UpdateLabel()
	{
		_currencyLabel.text = CurrencyController.CurrencyCount.ToString();
		OnUpdateLabel();
	}

	protected virtual void OnUpdateLabel()
	{
	}
}
