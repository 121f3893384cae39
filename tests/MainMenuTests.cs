/*
 * Drives the main menu scene (scene 1). It checks the life count, banner and ad on opening, the
 * rate-us prompt every eighth visit, the buttons into other scenes, links built from the
 * ConsoliAds settings, and the remove-ads purchase through SoomlaStore, both unpaid and paid.
 */
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : SceneTest
{
	[Fact]
	public void OpeningShowsLifeTheBannerAndRateUsOnEveryEighthVisit ()
	{
		Preferences.Instance.Life = 3;
		Host.Load (1);
		Assert.Equal ("3", ((Text)Find ("Life")).text);
		Assert.True (ConsoliAds.Instance.bannerShown);
		Assert.Equal (new[] { "0" }, ConsoliAds.Instance.adsShown);
		// The first visit shows RateUs and visits 2 to 8 hide it. The eighth reload makes the
		// ninth visit, which shows it again.
		for (int visit = 1; visit <= 8; visit++) {
			Assert.Equal (visit == 1, Find ("RateUs").activeSelf);
			Host.Load (1);
		}
		Assert.True (Find ("RateUs").activeSelf);
	}

	[Fact]
	public void ButtonsOpenTheirScenesAndBackShowsTheExitDialog ()
	{
		Host.Load (1);
		Host.Type ("escape");
		Assert.True (Find ("ExitDialog").activeSelf);
		Host.Type ("PlayBtn");
		Assert.Equal ("level select", Host.sceneName);
		Host.Load (1);
		Host.Type ("StoreBtn");
		Assert.Equal ("store", Host.sceneName);
		Host.Load (1);
		Host.Type ("Exit");
		Assert.True (Application.quit);
	}

	[Fact]
	public void LinksOpenTheAdServiceUrlsAndTheSupportMail ()
	{
		Host.Load (1);
		Host.Type ("MoreFunBtn");
		Assert.Equal ("https://example.com/more-games", Application.openedURL);
		Host.Type ("RateUsBtn");
		Assert.Equal ("https://example.com/rate-us", Application.openedURL);
		Host.Type ("SendMail");
		Assert.Equal ("mailto:support@example.com?subject=Feeback&body=", Application.openedURL);
	}

	[Fact]
	public void UnpaidRemoveAdsAndRestoreChangeNothing ()
	{
		Host.Load (1);
		Host.Type ("RemoveAdsUp");
		Host.Type ("RestorePurchases");
		// Unpaid, SoomlaStore.Buy returns before raising ItemBought, and owned stays empty.
		// Neither the flag nor the banner changes.
		Assert.False (PlayerPrefsX.GetBool ("jetfighter_remove_ads"));
		Assert.True (ConsoliAds.Instance.bannerShown);
	}

	[Fact]
	public void PaidRemoveAdsStopsEveryAdAndIsRestoredWhenTheFlagIsLost ()
	{
		SoomlaStore.paid = true;
		Host.Load (1);
		Host.Type ("RemoveAdsUp");
		Assert.False (ConsoliAds.Instance.bannerShown);
		ConsoliAds.Instance.adsShown.Clear ();
		// With ads removed, loading the main menu, the level select and the store asks for no ad
		// and leaves the banner hidden.
		foreach (int scene in new[] { 1, 2, 4 })
			Host.Load (scene);
		Assert.Empty (ConsoliAds.Instance.adsShown);
		Assert.False (ConsoliAds.Instance.bannerShown);
		// Dropping the saved flag stands for lost preferences. Restore replays the owned,
		// non-consumable remove_ads item through ItemBought, which sets the flag again.
		PlayerPrefs.ints.Remove ("jetfighter_remove_ads");
		Host.Load (1);
		Host.Type ("RestorePurchases");
		Assert.True (PlayerPrefsX.GetBool ("jetfighter_remove_ads"));
	}
}
