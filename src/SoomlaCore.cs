using Soomla.Store;

/// <summary>
/// The billing store's goods: [0] removes ads, [1..5] are the coin packs behind the store buttons
/// BuksPack1..BuksPack5. A bought pack adds its coins. Initialize runs once, before the first scene.
/// </summary>
public class SoomlaCore
{
	public static BillingItem[] goods = {
		new BillingItem { ItemId = "remove_ads" },
		new BillingItem { ItemId = "coins_pack_1", consumable = true },
		new BillingItem { ItemId = "coins_pack_2", consumable = true },
		new BillingItem { ItemId = "coins_pack_3", consumable = true },
		new BillingItem { ItemId = "coins_pack_4", consumable = true },
		new BillingItem { ItemId = "coins_pack_5", consumable = true }
	};

	// The coins each of goods gives; removing ads gives none.
	public static int[] coins = { 0, 500, 1200, 2500, 6000, 15000 };

	public static void Initialize ()
	{
		SoomlaStore.Initialize (goods);
		SoomlaStore.ItemBought += onItemBought;
	}

	static void onItemBought (BillingItem item)
	{
		GameCurrency.Instance.Currency = coins [System.Array.IndexOf (goods, item)];
	}
}
