// Stand-in for the Soomla billing store: no payment service is reached, and it answers unpaid.
// Only a test's own call sets paid; then purchases are reported bought, and a restore reports again
// the bought items that are not consumed.
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
	public class BillingItem
	{
		public string ItemId;
		public bool consumable;
	}

	public static class SoomlaStore
	{
		public static bool paid;
		public static List<BillingItem> goods = new List<BillingItem> ();
		public static List<BillingItem> owned = new List<BillingItem> ();
		public static event Action<BillingItem> ItemBought;

		public static void Initialize (params BillingItem[] items)
		{
			goods.AddRange (items);
		}

		public static void RestoreTransactions ()
		{
			Console.WriteLine ("Soomla: restoring " + owned.Count + " item(s)");
			foreach (BillingItem item in owned)
				ItemBought?.Invoke (item);
		}

		internal static void Buy (string itemId)
		{
			if (!paid) {
				Console.WriteLine ("Soomla: purchase of " + itemId + " not paid");
				return;
			}
			Console.WriteLine ("Soomla: " + itemId + " bought");
			BillingItem item = goods.Find (good => good.ItemId == itemId);
			if (!item.consumable)
				owned.Add (item);
			ItemBought?.Invoke (item);
		}
	}

	public static class StoreInventory
	{
		public static void BuyItem (string itemId)
		{
			SoomlaStore.Buy (itemId);
		}
	}
}
