// Stand-in for the app store's in-app purchases: ready, lists the products with a price string, and
// answers every purchase unpaid. (Paying is the store's and the player's part; none happens here.)
using System;
using System.Collections.Generic;

namespace Services
{
	public static class Store
	{
		static readonly Dictionary<string, string> prices = new Dictionary<string, string> {
			{ "gold0", "$0.99" }, { "gold1", "$2.99" }, { "gold2", "$9.99" }, { "gold3", "$19.99" }, { "gold4", "$49.99" }, { "trader", "$0.99" } };

		public static bool IsReady { get { return true; } }

		/// <summary>Asks the store to charge the player for a product: true when paid. This stand-in never is.</summary>
		public static Func<string, bool> Checkout = delegate(string productId) { return false; };

		public static string Price(string productId)
		{
			string price;
			return prices.TryGetValue(productId, out price) ? price : string.Empty;
		}

		/// <summary>Runs a purchase: paid ends in completed(productId), unpaid in failed().</summary>
		public static void Purchase(string productId, Action<string> completed, Action failed)
		{
			Console.WriteLine("Store: purchase of " + productId + " (" + Price(productId) + ")");
			if (prices.ContainsKey(productId) && Checkout(productId)) completed(productId);
			else failed();
		}
	}
}
