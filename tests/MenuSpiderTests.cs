/*
 * Covers the MenuSpider scene: the level grid and its locks, bike selection with coin and video
 * unlocks, riding into the game, the drag-to-turn preview and the reload box. Progress lives in
 * PlayerPrefs, which the base class clears, so each test seeds the level count, cash or
 * unlocked-bike string it needs before loading. OpenBikeSelection builds on OpenLevelSelection and
 * picks level 1, which is open on a first run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuSpiderTests : GameTest
{
	static void OpenLevelSelection ()
	{
		Load ("MenuSpider");
		Click ("MenuManager", "LevelSelection_Show");
		// The two seconds let the level page finish opening, including its scroll, before any tile
		// is read.
		Host.Wait (2f);
	}

	static void OpenBikeSelection ()
	{
		OpenLevelSelection ();
		Click ("LevelSelectionPage", "GotoBikeSelection", "1");
		Host.Wait (0.1f);
	}

	static bool Locked (int level)
	{
		// A level counts as locked while its tile's Lock child is active. Finding a missing tile
		// throws and fails the test.
		return Find ("Level" + level).transform.Find ("Lock").gameObject.activeSelf;
	}

	[Fact]
	public void LevelSelectionLabelsTheTilesAndOnFirstRunOpensOnlyLevel1 ()
	{
		OpenLevelSelection ();
		Assert.Equal ("LEVEL 12", Find ("Level12").transform.Find ("Levelnumber").GetComponent<UnityEngine.UI.Text> ().text);
		Assert.Equal (1, PlayerPrefs.GetInt (StaticVariables.prefs_Lvls));
		Assert.False (Locked (1));
		Assert.True (Locked (2));
		// With only level 1 open, the grid rests at x -60.
		Assert.Equal (new Vector3 (-60, -250), Find ("Levels").transform.localPosition);
	}

	[Fact]
	public void SavedProgressUnlocksLevelsUpToItAndScrollsToThem ()
	{
		PlayerPrefs.SetInt (StaticVariables.prefs_Lvls, 5);
		OpenLevelSelection ();
		Assert.False (Locked (5));
		Assert.True (Locked (6));
		// With progress 5 the grid moves from the first-run -60 to -1300, scrolling toward the
		// open levels.
		Assert.Equal (-1300f, Find ("Levels").transform.localPosition.x, 2);
	}

	[Fact]
	public void PickingAnUnlockedLevelOpensBikeSelectionAndALockedOneIsIgnored ()
	{
		PlayerPrefs.SetInt (StaticVariables.prefs_Lvls, 3);
		OpenLevelSelection ();
		Click ("LevelSelectionPage", "GotoBikeSelection", "4");
		// Level 4 is past the saved progress of 3, so the pick changes neither the selected level
		// nor the page.
		Assert.Equal (1, StaticVariables.my_levelSelected);
		Assert.False (Shown ("BikeSelectPage"));
		Click ("LevelSelectionPage", "GotoBikeSelection", "3");
		Assert.Equal (3, StaticVariables.my_levelSelected);
		Assert.True (Shown ("BikeSelectPage"));
		Assert.False (Shown ("LevelSelectionPage"));
	}

	[Fact]
	public void BikeSelectionOpensOnBike1AndNextShowsBuyWithThePriceThatIsCharged ()
	{
		PlayerPrefs.SetInt (StoreManager_Spider.IngameCash, 1234);
		OpenBikeSelection ();
		Assert.Equal ("1234", Text ("Coins"));
		// The unlocked-bike string has one character per bike, with 1 meaning owned. A first run
		// owns only the first of five bikes.
		Assert.Equal ("10000", PlayerPrefs.GetString (StaticVariables.TotalUnlocked_Bikes));
		// Bikes 2 to 5 start with video counts of 3, 5, 10 and 15, in videosKey order.
		Assert.Equal (new [] { 3, 5, 10, 15 }, BikeSelect_Spider.videosKey.Select (k => PlayerPrefs.GetInt (k)));
		Assert.True (Shown ("Play"));
		Click ("BikeSelectPage", "NextBike");
		Host.Wait (0.5f);
		Assert.True (Shown ("Bike2"));
		Assert.False (Shown ("Bike1"));
		Assert.False (Shown ("Play"));
		Assert.True (Shown ("3Video"));
		Assert.False (Shown ("5Video"));
		// Bike 2 shows Buy at its 2000 price instead of Play, and only the 3-video option.
		Assert.Equal ("Buy: 2000", Text ("Price"));
		Click ("BikeSelectPage", "PrevBike");
		Assert.True (Shown ("Play"));
		Assert.False (Shown ("Buy"));
	}

	[Fact]
	public void BuyingABikeTakesItsCostAndUnlocksItForGood ()
	{
		PlayerPrefs.SetInt (StoreManager_Spider.IngameCash, 5000);
		OpenBikeSelection ();
		Click ("BikeSelectPage", "NextBike");
		Click ("BikeSelectPage", "CheckBikeBuy");
		// 5000 minus the 2000 price leaves 3000, and the second character of the string flips to
		// 1.
		Assert.Equal (3000, Cash);
		Assert.Equal ("11000", PlayerPrefs.GetString (StaticVariables.TotalUnlocked_Bikes));
		Assert.True (Shown ("Play"));
		Assert.False (Shown ("Buy"));
	}

	[Fact]
	public void BuyingWithTooFewCoinsOpensTheStoreAndKeepsTheCoins ()
	{
		PlayerPrefs.SetInt (StoreManager_Spider.IngameCash, 1999);
		OpenBikeSelection ();
		Click ("BikeSelectPage", "NextBike");
		Click ("BikeSelectPage", "CheckBikeBuy");
		// 1999 is one short of 2000, so no coins are taken and the store opens instead.
		Assert.Equal (1999, Cash);
		Assert.True (Shown ("StorePage"));
		Assert.Equal ("10000", PlayerPrefs.GetString (StaticVariables.TotalUnlocked_Bikes));
		Click ("MenuManager", "StorePage_Hide");
		Assert.False (Shown ("StorePage"));
	}

	[Fact]
	public void TheThirdVideoUnlocksTheSecondBike ()
	{
		OpenBikeSelection ();
		Click ("BikeSelectPage", "NextBike");
		Click ("BikeSelectPage", "WatchRewardedVideo", "2");
		Click ("BikeSelectPage", "WatchRewardedVideo", "2");
		// After two of the three videos the label counts down to 1 and the bike stays locked.
		Assert.Equal ("Watch 1 Videos \n to Unlock Bike", Text ("Count"));
		Assert.Equal ("10000", PlayerPrefs.GetString (StaticVariables.TotalUnlocked_Bikes));
		Click ("BikeSelectPage", "WatchRewardedVideo", "2");
		Assert.Equal (0, PlayerPrefs.GetInt (BikeSelect_Spider.videosKey [0]));
		Assert.Equal ("11000", PlayerPrefs.GetString (StaticVariables.TotalUnlocked_Bikes));
		Assert.True (Shown ("Play"));
	}

	[Fact]
	public void WatchSuccessCountsDownTheShownBikeAndUnlocksItAtZero ()
	{
		OpenBikeSelection ();
		for (int i = 0; i < 4; i++)
			Click ("BikeSelectPage", "NextBike");
		PlayerPrefs.SetInt (BikeSelect_Spider.videosKey [3], 2);
		// WatchSuccess acts on the bike shown and returns the remaining count as text. Here 2
		// becomes 1 and then 0, which unlocks bike 5 and flips the last character.
		Assert.Equal ("1", BikeSelect_Spider.Instance.WatchSuccess ());
		Assert.Equal ("10000", PlayerPrefs.GetString (StaticVariables.TotalUnlocked_Bikes));
		Assert.Equal ("0", BikeSelect_Spider.Instance.WatchSuccess ());
		Assert.Equal ("10001", PlayerPrefs.GetString (StaticVariables.TotalUnlocked_Bikes));
		Assert.True (Shown ("Play"));
	}

	[Fact]
	public void RidingStoresTheBikeAndLoadsTheGameThroughTheLoadingPage ()
	{
		PlayerPrefs.SetString (StaticVariables.TotalUnlocked_Bikes, "11000");
		OpenBikeSelection ();
		Click ("BikeSelectPage", "NextBike");
		// Bike 2 was seeded as owned, so this rides it instead of offering a purchase.
		Click ("BikeSelectPage", "NextButtonPressedAtBikeSelect");
		Assert.True (Shown ("LoadingPage"));
		Host.Wait (0.02f);
		// Past the loading page, build index 1 loads with bike 2 stored and its Byke2 model shown.
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (2, StaticVariables.my_bikeSelected);
		Assert.True (Shown ("Byke2"));
	}

	[Fact]
	public void ADragFromTheBikeTurnsThePreviewAndTheSpinDecaysAfterRelease ()
	{
		Load ("MenuSpider");
		Transform pivot = Find ("Pivot").transform;
		Engine.SetMouse (100, 600, true);
		Host.Wait (0.02f);
		Engine.SetMouse (200, 600, true);
		Host.Wait (0.02f);
		// A drag starting at (100, 600) does not turn the preview, while the drag from the centre
		// below does.
		Assert.Equal (0f, pivot.eulerAngles.y, 3);
		Engine.SetMouse (640, 360, false);
		Host.Wait (0.02f);
		Engine.SetMouse (640, 360, true);
		Host.Wait (0.02f);
		Engine.SetMouse (740, 360, true);
		Host.Wait (0.02f);
		Assert.Equal (356f, pivot.eulerAngles.y, 3);
		// The 100 pixel drag turned the pivot from 0 to 356, which is 4 degrees back. After
		// release it keeps spinning and slows by 0.97 each step: 4 × 0.97 = 3.88 gives 352.12,
		// then 3.88 × 0.97 = 3.7636 gives 348.3564.
		Engine.SetMouse (740, 360, false);
		Host.Wait (0.02f);
		Assert.Equal (352.12f, pivot.eulerAngles.y, 3);
		Host.Wait (0.02f);
		Assert.Equal (348.3564f, pivot.eulerAngles.y, 3);
	}

	[Fact]
	public void ClickingTheReloadBoxReloadsTheScene ()
	{
		Load ("MenuSpider");
		Click ("MenuManager", "LevelSelection_Show");
		Engine.SetMouse (1014, 360, true);
		Host.Wait (0.04f);
		// A press at (1014, 360) right after opening level selection hits the reload box. It logs
		// the box's line, and the scene reloads back to MenuPage.
		Assert.Contains ("----= ReloadBox", Output);
		Assert.True (Shown ("MenuPage"));
		Assert.False (Shown ("LevelSelectionPage"));
	}
}
