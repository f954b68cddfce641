// Stand-in for the Google billing part of Stan's Assets' Android Native plug-in (the plug-in can't be had here).
// It connects, lists the added products at "$1.99" USD and answers each purchase as canceled by the user, unless a
// test's own call TestSetPaid(true) makes the account pay. Answers come in the next frame, as from the store.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GooglePurchaseState { Purchased, Canceled, Refunded }

public class GoogleProductTemplate
{
	public string SKU;
	public string LocalizedPrice;
	public string PriceCurrencyCode;
}

public class GooglePurchaseTemplate
{
	public string SKU;
	public GooglePurchaseState State;
}

public class BillingResult
{
	public BillingResult(bool isSuccess, string message, GooglePurchaseTemplate purchase = null)
	{
		IsSuccess = isSuccess;
		Message = message;
		Purchase = purchase;
	}

	public bool IsSuccess { get; private set; }

	public string Message { get; private set; }

	public GooglePurchaseTemplate Purchase { get; private set; }
}

public class AndroidInventory
{
	public readonly List<GoogleProductTemplate> Products = new List<GoogleProductTemplate>();

	// The account's owned products; empty unless a test set the account paid.
	public List<GooglePurchaseTemplate> Purchases
	{
		get
		{
			return AndroidInAppPurchaseManager.owned.ConvertAll(sku => new GooglePurchaseTemplate { SKU = sku, State = GooglePurchaseState.Purchased });
		}
	}
}

public class AndroidInAppPurchaseManager : SA.Common.Pattern.Singleton<AndroidInAppPurchaseManager>
{
	public static event Action<BillingResult> ActionProductPurchased;
	public static event Action<BillingResult> ActionBillingSetupFinished;
	public static event Action<BillingResult> ActionRetrieveProducsFinished;

	static bool paid;
	internal static readonly List<string> owned = new List<string>();

	readonly List<string> skus = new List<string>();
	List<Action> pending = new List<Action>();

	public static AndroidInAppPurchaseManager Client { get { return Instance; } }

	public AndroidInventory Inventory { get; private set; } = new AndroidInventory();

	// Stand-in only, for tests: paid = the account pays for purchases and owns ownedSkus; false clears what it owns.
	public static void TestSetPaid(bool isPaid, params string[] ownedSkus)
	{
		paid = isPaid;
		owned.Clear();
		if (isPaid)
			owned.AddRange(ownedSkus);
	}

	public void AddProduct(string sku)
	{
		if (!skus.Contains(sku))
			skus.Add(sku);
	}

	public void Connect(string base64PublicKey)
	{
		pending.Add(() => Raise(ActionBillingSetupFinished, new BillingResult(true, "Setup successful.")));
	}

	public void RetrieveProducDetails()
	{
		pending.Add(() =>
		{
			Inventory.Products.Clear();
			foreach (string sku in skus)
				Inventory.Products.Add(new GoogleProductTemplate { SKU = sku, LocalizedPrice = "$1.99", PriceCurrencyCode = "USD" });
			Raise(ActionRetrieveProducsFinished, new BillingResult(true, "OK"));
		});
	}

	public void Purchase(string sku)
	{
		pending.Add(() => Buy(sku));
	}

	public void Subscribe(string sku)
	{
		pending.Add(() => Buy(sku));
	}

	public void Consume(string sku)
	{
		owned.Remove(sku);
	}

	void Buy(string sku)
	{
		if (paid && !owned.Contains(sku))
			owned.Add(sku);
		GooglePurchaseTemplate purchase = new GooglePurchaseTemplate { SKU = sku, State = paid ? GooglePurchaseState.Purchased : GooglePurchaseState.Canceled };
		Raise(ActionProductPurchased, new BillingResult(paid, paid ? "OK" : "User canceled", purchase));
	}

	static void Raise(Action<BillingResult> action, BillingResult result)
	{
		if (action != null)
			action(result);
	}

	void Update()
	{
		List<Action> now = pending;
		pending = new List<Action>();
		now.ForEach(a => a());
	}
}
