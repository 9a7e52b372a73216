// Stand-in for the Prime31 in-app billing plug-in (IAP, IAPProduct): the catalogue comes from <StubData>/store.json; nothing is ever bought.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace Prime31
{
	/// <summary>
	/// A product of the store's catalogue.
	/// </summary>
	public class IAPProduct
	{
		public string productId;
		public string price;
		public string currencyCode;
	}

	/// <summary>
	/// The store.
	/// </summary>
	public static class IAP
	{
		public static void init(string androidPublicKey)
		{
		}

		/// <summary>
		/// Answers at once with the catalogue's products for the (Android) ids asked, or null when
		/// there is no catalogue.
		/// </summary>
		public static void requestProductData(string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
		{
			string file = Path.Combine(StubSettings.StubData, "store.json");
			List<IAPProduct> products = null;
			if (File.Exists(file)) {
				List<IAPProduct> catalogue = JsonSerializer.Deserialize<List<IAPProduct>>(File.ReadAllText(file), new JsonSerializerOptions { IncludeFields = true });
				products = new List<IAPProduct>();
				foreach (string sku in androidSkus) {
					IAPProduct product = catalogue.Find(p => p.productId == sku);
					if (product != null) {
						products.Add(product);
					}
				}
			}
			completionHandler(products);
		}
	}
}
