// Stand-in for Prime31's IAP Combo / Google IAB billing. Billing answers unpaid: a purchase fails and nothing
// is owned, unless a test set IAP.TestPays (then the purchase succeeds and lands in androidPurchasedItems).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public class IAPProduct
	{
		public string productId;

		public override string ToString()
		{
			return productId;
		}
	}

	public class GooglePurchase
	{
		public string orderId, productId, packageName, purchaseToken, signature, developerPayload;
		public int purchaseState;
		public long purchaseTime;
	}

	public static class IAP
	{
		public static bool TestPays;
		public static List<GooglePurchase> androidPurchasedItems { get; } = new List<GooglePurchase>();
		static int orders;

		public static void init(string androidPublicKey) {}

		public static void requestProductData(string[] iosProductIds, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
		{
			// Every Android SKU asked for comes back as a product, whether or not a store knows
			// it, and the iOS identifiers are ignored.
			completionHandler(androidSkus.Select(id => new IAPProduct { productId = id }).ToList());
		}

		public static void purchaseConsumableProduct(string productId, Action<bool, string> completionHandler)
		{
			if (!TestPays)
			{
				completionHandler(false, "unpaid");
				return;
			}
			orders++;
			androidPurchasedItems.Add(new GooglePurchase { orderId = "order" + orders, productId = productId, packageName = "test",
				purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), purchaseToken = "token" + orders, signature = "", developerPayload = "" });
			completionHandler(true, null);
		}
	}

	public static class GoogleIAB
	{
		public static void consumeProduct(string sku)
		{
			IAP.androidPurchasedItems.RemoveAll(p => p.productId == sku);
		}
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			Debug.Log(obj is IEnumerable e && !(obj is string) ? string.Join(", ", e.Cast<object>()) : "" + obj);
		}
	}
}
