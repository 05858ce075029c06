// Stand-in for the Google Play billing plug-in: init connects, every purchase answers unpaid, and nothing is owned unless a test marks it.
using System.Collections.Generic;
using UnityEngine;

public class Singletone<T> where T : class, new()
{
	static T mInstance;

	public static T instance
	{
		get { if (mInstance == null) mInstance = new T(); return mInstance; }
	}
}

public static class GPaymentManager
{
	public static bool isInited;

	public static void init()
	{
		isInited = true;
		Debug.Log("[Billing] connected");
	}

	/// <summary>Uses up an owned product so it can be bought again.</summary>
	public static void consume(string sku)
	{
		Singletone<AndroidInAppPurchaseManager>.instance.inventory.Remove(sku);
		Debug.Log("[Billing] consumed " + sku);
	}
}

public class AndroidInventory
{
	readonly HashSet<string> mOwned = new HashSet<string>();

	public bool IsProductPurchased(string sku) { return mOwned.Contains(sku); }

	/// <summary>Test-only: records that sku has been paid for.</summary>
	public void MarkPurchased(string sku) { mOwned.Add(sku); }

	internal void Remove(string sku) { mOwned.Remove(sku); }
}

public class AndroidInAppPurchaseManager
{
	public AndroidInventory inventory = new AndroidInventory();

	/// <summary>No store here: the purchase is never paid, so nothing becomes owned.</summary>
	public void purchase(string sku)
	{
		Debug.Log("[Billing] purchase " + sku + ": not paid");
	}
}
