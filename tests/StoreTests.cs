/*
 * Drives the store scene (scene 4), opened with coins added through GameCurrency. Purchases are
 * typed by button name through Host. Results are checked against GameCurrency, the Bullets
 * entries, the item states and Preferences, covering tabs, item panels, bullet packs, guns,
 * characters, upgrades and paid coin packs.
 */
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class StoreTests : SceneTest
{
	StoreManager Open (int coins)
	{
		// Currency adds rather than sets. Each test starts with cleared PlayerPrefs, so the first
		// Open leaves exactly this many coins, and a later Open adds to what is left.
		GameCurrency.Instance.Currency = coins;
		Host.Load (4);
		return (StoreManager)Host.script;
	}

	[Fact]
	public void OpeningShowsTwoDigitCoinsPricesTheFirstPackAndAsksForTheAd ()
	{
		StoreManager store = Open (7);
		// Seven coins show as "07". The text follows later changes: adding 100 shows 107 after one
		// frame.
		Assert.Equal ("07", store.TotalCurrency.text);
		Assert.Equal ("40", store.Bullets [0].PriceText.text);
		Assert.Equal (new[] { "APP_START" }, ConsoliAds.Instance.adsShown);
		GameCurrency.Instance.Currency = 100;
		Host.Frame ();
		Assert.Equal ("107", store.TotalCurrency.text);
	}

	[Fact]
	public void TabsShowTheirOwnBarAndFirstEntryOnly ()
	{
		StoreManager store = Open (0);
		GameObject[] bars = { store.gunsIconBar, store.shieldIconBar, store.bucksIconBar, store.upgradsIconBar };
		string[] tabs = { "GunsIcon", "ShieldIcon", "BucksIcon", "UpgradsIcon" };
		for (int tab = 3; tab >= 0; tab--) {
			Host.Type (tabs [tab]);
			Assert.Equal (bars.Select (bar => bar == bars [tab]), bars.Select (bar => bar.activeSelf));
			// Each tab leaves only its own bar active, and within that bar only entries whose
			// names end in " 1".
			Assert.Equal (bars [tab].transform.children.Select (entry => entry.name.EndsWith (" 1")), bars [tab].transform.children.Select (entry => entry.activeSelf));
		}
	}

	[Fact]
	public void DisplayItemShowsOnlyItsPanelWithoutBuyButtonWhenOwnedAndPricesItsBullets ()
	{
		StoreManager store = Open (0);
		store.inAppItems [2].setitemstate (false);
		store.Bullets [2].setBullets (90);
		Host.Type ("DisplayItem 2");
		Assert.Equal (store.inAppItems.Select (item => item == store.inAppItems [2]), store.inAppItems.Select (item => item.itemImage.activeSelf));
		Assert.False (store.inAppItems [2].itemImage.transform.Find ("Button").gameObject.activeSelf);
		// Gun 2 is set as owned (state false), so its panel hides its Button. With 90 bullets its
		// price reads 20, the same as the 10-bullet pack in the theory below.
		Assert.Equal ("20", store.Bullets [2].PriceText.text);
	}

	/// <summary>
	/// A pack fills the count up to 100. Owning 70 buys 20 for 40 coins, owning 90 buys 10 for 20,
	/// and owning 100 buys none, charges nothing and shows no success dialog.
	/// </summary>
	[Theory]
	[InlineData (70, 20, 40)]
	[InlineData (90, 10, 20)]
	[InlineData (100, 0, 0)]
	public void ABulletPackIsTheRoomLeftUpToAFullPack (int owned, int pack, int price)
	{
		StoreManager store = Open (100);
		store.Bullets [3].setBullets (owned);
		Host.Type ("DisplayItem 3");
		Host.Type ("onBulletClick Pistol4Bullets");
		Assert.Equal (owned + pack, store.Bullets [3].getBullets ());
		Assert.Equal (100 - price, GameCurrency.Instance.Currency);
		Assert.Equal (price > 0, store.purchaseSucessDilog.activeSelf);
	}

	[Fact]
	public void BuyingBulletsShowsSuccessForOneSecondAndTooFewCoinsTheDialog ()
	{
		StoreManager store = Open (50);
		// With 50 coins the first pack succeeds, shows the dialog for one second and reads 20 of
		// 100. The second click finds too few coins, so the count stays 20 and the not-enough
		// dialog shows.
		Host.Type ("onBulletClick Pistol1Bullets");
		Assert.True (store.purchaseSucessDilog.activeSelf);
		Assert.Equal ("20 / 100", store.Bullets [0].MaxLimitText.text);
		Host.Type ("wait 1");
		Assert.False (store.purchaseSucessDilog.activeSelf);
		Host.Type ("onBulletClick Pistol1Bullets");
		Assert.Equal (20, store.Bullets [0].getBullets ());
		Assert.True (store.NotEnoughDilog.activeSelf);
		Host.Type ("HideNotEnoughCoinsDialog");
		Assert.False (store.NotEnoughDilog.activeSelf);
	}

	[Theory]
	[InlineData (0, 0)]
	[InlineData (1, 30)]
	[InlineData (2, 40)]
	[InlineData (3, 40)]
	[InlineData (4, 50)]
	public void BuyingAGunChargesOwnsItAndGrantsBulletsOnce (int gun, int bullets)
	{
		// 99 coins are too few for any gun. Adding 500 makes 599, and the second click on the now
		// owned gun charges nothing, so the total drops by the price once.
		StoreManager store = Open (99);
		string name = store.inAppItems [gun].itemName;
		Host.Type ("onItemClick " + name);
		Assert.True (store.NotEnoughDilog.activeSelf);
		GameCurrency.Instance.Currency = 500;
		Host.Type ("onItemClick " + name);
		Host.Type ("onItemClick " + name);
		Assert.Equal (599 - (int)store.inAppItems [gun].itemPrice, GameCurrency.Instance.Currency);
		Assert.False (store.inAppItems [gun].itemImage.transform.Find ("Button").gameObject.activeSelf);
		Assert.True (store.purchaseSucessDilog.activeSelf);
		// Reopening keeps the gun owned and its bullets as granted once: 0, 30, 40, 40 or 50 for
		// guns 0 to 4.
		store = Open (0);
		Assert.False (store.inAppItems [gun].getitemstate ());
		Assert.Equal (bullets, store.Bullets [gun].getBullets ());
	}

	[Fact]
	public void BuyingACharacterMakesItTheCurrentPlayer ()
	{
		// The three characters spend the 1200 coins in full, each becoming CurrentPlayer 1, 2, 3
		// in turn. setplayer then picks player 2 back.
		Open (1200);
		string[] characters = { "Trevor", "StreetFigter", "Boss" };
		for (int player = 1; player <= 3; player++) {
			Host.Type ("onItemClick " + characters [player - 1]);
			Assert.Equal (player, Preferences.Instance.CurrentPlayer);
		}
		Assert.Equal (0, GameCurrency.Instance.Currency);
		Host.Type ("setplayer 2");
		Assert.Equal (2, Preferences.Instance.CurrentPlayer);
	}

	[Fact]
	public void UpgradesCanBeBoughtAgainEachAddingOne ()
	{
		// Two of each of the four upgrades spend exactly 280 coins. Each purchase adds one to its
		// Preferences count, so all four end at 2.
		Open (280);
		foreach (string upgrade in new[] { "Drink", "AutoRelode", "AutoAim", "AutoHeadShoot" }) {
			Host.Type ("onItemClick " + upgrade);
			Host.Type ("onItemClick " + upgrade);
		}
		Assert.Equal (0, GameCurrency.Instance.Currency);
		Preferences preferences = Preferences.Instance;
		Assert.Equal (new[] { 2, 2, 2, 2 }, new[] { preferences.RevivePotion, preferences.AutoReload, preferences.AutoAim, preferences.AutoHeadShoot });
	}

	[Fact]
	public void CoinPacksAddCoinsOnlyWhenPaid ()
	{
		StoreManager store = Open (10);
		// BuksPack3 is goods[3], worth coins[3] = 2500. Unpaid, nothing is bought. Paid,
		// ItemBought reaches SoomlaCore.onItemBought, which adds 2500 to the 10, and the coin text
		// shows the sum.
		Host.Type ("onItemClick BuksPack3");
		Assert.Equal (10, GameCurrency.Instance.Currency);
		SoomlaStore.paid = true;
		Host.Type ("onItemClick BuksPack3");
		Assert.Equal ((10 + SoomlaCore.coins [3]).ToString (), store.TotalCurrency.text);
	}

	[Fact]
	public void BackOpensTheMainMenu ()
	{
		Open (0);
		// Back leaves the store for the main menu.
		Host.Type ("Back");
		Assert.Equal ("main menu", Host.sceneName);
	}
}
