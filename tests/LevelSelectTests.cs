/*
 * Drives the level select scene (scene 2) through Host. Each test presses buttons by name and
 * checks the lock marks, which level button shows, the ad asked for, the loading bar fed by an
 * asynchronous scene load, and the ways out to the main menu or quit.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests : SceneTest
{
	LevelSelect Open ()
	{
		Host.Load (2);
		return (LevelSelect)Host.script;
	}

	[Fact]
	public void OpeningLocksTheLevelsPastLevelUnlockAndAsksForAd1 ()
	{
		Preferences.Instance.LevelUnlock = 3;
		LevelSelect select = Open ();
		// With LevelUnlock 3, lock marks 0..2 are off and 3..9 are on, so only the first three
		// levels are open.
		Assert.Equal (Enumerable.Range (0, 10).Select (i => i >= 3), select.LockedStates.Select (state => state.activeSelf));
		Assert.Equal (new[] { "1" }, ConsoliAds.Instance.adsShown);
		Assert.Equal (0f, select.FillBar.fillAmount);
		Assert.False (select.PreBtn.activeSelf);
		Assert.True (select.PlayBtn.activeSelf);
	}

	[Fact]
	public void BrowsingShowsOnlyTheCurrentLevelAndNoPlayOnALockedOne ()
	{
		LevelSelect select = Open ();
		Host.Type ("NextBtnPress");
		// One press on Next moves from the first level to the second, so only LevelButtons[1] is
		// active. That level is locked here, so Play is hidden.
		Assert.Equal (new[] { false, true, false }, select.LevelButtons.Take (3).Select (button => button.activeSelf));
		Assert.True (select.PreBtn.activeSelf);
		Assert.False (select.PlayBtn.activeSelf);
		// Eight more presses reach the tenth level, where Next hides. One press on Previous
		// returns to the ninth, at index 8.
		for (int level = 3; level <= 10; level++)
			Host.Type ("NextBtnPress");
		Assert.False (select.NextBtn.activeSelf);
		Host.Type ("PreBtnPress");
		Assert.True (select.LevelButtons [8].activeSelf);
		Assert.False (select.LevelButtons [9].activeSelf);
		Assert.True (select.NextBtn.activeSelf);
	}

	[Fact]
	public void PlayingStoresTheLevelAndLoadsItAsTheBarFollows ()
	{
		Preferences.Instance.LevelUnlock = 2;
		LevelSelect select = Open ();
		Host.Type ("NextBtnPress");
		Host.Type ("PlayLevel");
		Assert.Equal (2, Preferences.Instance.Level);
		Assert.Equal (2, GameManager.Instance.CurrentLevel);
		Assert.True (select.Load_Screen.activeSelf);
		// Engine.Frame raises the load's progress by 0.25 a frame, up to 0.9, and the bar follows
		// it. Three frames on, the bar reads full. One more frame finishes the load, which asks
		// for the scene, and the level scene shows "Level 2".
		Assert.Equal (0.25f, select.FillBar.fillAmount);
		Host.Frame ();
		Assert.Equal (0.5f, select.FillBar.fillAmount);
		Host.Frame ();
		Host.Frame ();
		Assert.Equal (1f, select.FillBar.fillAmount);
		Host.Frame ();
		Assert.Equal ("Level 2", ((Text)Find ("Level")).text);
	}

	[Fact]
	public void LeavingOpensTheMainMenuOrQuits ()
	{
		Open ();
		// Escape leaves for the main menu. Open then reloads the level select for the remaining
		// checks.
		Host.Type ("escape");
		Assert.Equal ("main menu", Host.sceneName);
		LevelSelect select = Open ();
		select.NotEnoughDilog.SetActive (true);
		Host.Type ("HideNotEnoughLifeDialog");
		Assert.False (select.NotEnoughDilog.activeSelf);
		// GameQuit only sets Application.quit, so the scene stays open and BackBtn still leads to
		// the main menu.
		Host.Type ("GameQuit");
		Assert.True (Application.quit);
		Host.Type ("BackBtn");
		Assert.Equal ("main menu", Host.sceneName);
	}
}
