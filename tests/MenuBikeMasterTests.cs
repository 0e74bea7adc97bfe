/*
 * Exercises the MenuBikeMaster scene: the start page chosen through startwithPage, the once-a-day
 * coin bonus, the sliding menu intro, page navigation, the back button and sign-in. Most tests
 * store today's collected mark before loading so the daily bonus page does not cover the menu. The
 * bonus and back tests load without that mark because they need the page.
 */
using UnityEngine;
using Xunit;

public class MenuBikeMasterTests : GameTest
{
	/// <summary>
	/// Looked up on each use, so it reads the controller of the most recently loaded scene.
	/// </summary>
	static AllMenuController_BikeMaster Menus { get { return Find ("AllMenuController").GetComponent<AllMenuController_BikeMaster> (); } }

	static void LoadWithBonusCollected ()
	{
		// Marking today's bonus as collected before the load keeps the daily bonus page closed.
		PlayerPrefs.SetString (RCCoins.collectedKey, RCCoins.Today ());
		Load ("MenuBikeMaster");
	}

	[Theory]
	[InlineData (0, "MenuPage")]
	[InlineData (1, "LevelSelectionPage")]
	[InlineData (2, "UpgradePage")]
	[InlineData (3, "SelectWorldPage")]
	public void TheMenuOpensOnTheAskedPageThenResetsTo0 (int page, string shown)
	{
		AllMenuController_BikeMaster.startwithPage = page;
		LoadWithBonusCollected ();
		Host.Wait (0.2f);
		Assert.True (Shown (shown));
		Assert.Equal (page == 0, Shown ("MenuPage"));
		// startwithPage is consumed on load and reset to 0, so a later load opens on MenuPage
		// unless it is set again.
		Assert.Equal (0, AllMenuController_BikeMaster.startwithPage);
	}

	[Fact]
	public void TheDailyBonusShowsWhileDueAndCollectingItAddsTheCoinsOnceADay ()
	{
		Load ("MenuBikeMaster");
		Assert.True (Shown ("DailyBonusPage"));
		Assert.Equal ("100", Text ("Reward"));
		Click ("DailyBonusPage", "Close");
		Assert.Equal (100, Cash);
		// Close has paid the 100 coins, and CheckDailyCoins now reports 0 due. The reload below
		// confirms that the page stays hidden.
		Assert.Equal (0, RCCoins.CheckDailyCoins ());
		// The static flag is still set from the first load, so it is cleared before the reload.
		DailyBonus_BM.dailyBonusOpened = false;
		Load ("MenuBikeMaster");
		Assert.False (Shown ("DailyBonusPage"));
	}

	[Fact]
	public void TheMenuSlidesItsButtonsInKeepsTheCameraOnTheBikeAndCloses ()
	{
		PlayerPrefs.SetString ("rated", "false");
		LoadWithBonusCollected ();
		Assert.True (Shown ("RateBtn"));
		// PlayingForFirstTime is absent right after the load and present by 1.5 seconds, so it is
		// written after a delay.
		Assert.False (PlayerPrefs.HasKey ("PlayingForFirstTime"));
		Host.Wait (1.5f);
		Assert.True (PlayerPrefs.HasKey ("PlayingForFirstTime"));
		// Mid-slide the buttons are still away from their final spots. One second later PlayBtn
		// rests at (-200, 100) and Title at (0, 300).
		Assert.True (Find ("PlayBtn").transform.position.y > 100);
		Assert.True (Find ("StoreBtn").transform.position.y < -200);
		Host.Wait (1f);
		Assert.Equal (new Vector3 (-200, 100), Find ("PlayBtn").transform.position);
		Assert.Equal (new Vector3 (0, 300), Find ("Title").transform.position);
		Transform camera = Camera.main.transform;
		Vector3 toBike = Find ("Bike").transform.position - camera.position;
		// The camera's forward axis equals the normalized vector toward Bike, so the camera faces
		// the bike directly.
		Assert.Equal (toBike / toBike.magnitude, camera.rotation * new Vector3 (0, 0, 1));
		Click ("MenuPage", "Close");
		Assert.False (Shown ("MenuPage") || Shown ("MenuBike") || Shown ("BikeStage"));
	}

	[Fact]
	public void MenuButtonsOpenTheirPagesAndTheEditor ()
	{
		LoadWithBonusCollected ();
		Click ("MenuPage", "OpenSettings");
		Assert.True (Shown ("SettingsPage"));
		Assert.False (Shown ("MenuPage") || Shown ("MenuBike"));
		Click ("SettingsPage", "OpenMenu");
		Click ("MenuPage", "OpenWorldSelection", "false");
		Assert.True (Shown ("SelectWorldPage"));
		Click ("SelectWorldPage", "OpenMenu");
		Click ("AllMenuController", "OpenStore");
		Assert.True (Shown ("StorePage"));
		Assert.False (Shown ("MenuPage"));
		// Opening pages through the controller's script references sets up each next step without
		// clicks.
		Menus.menuScriptRef.Open ();
		Menus.loginScriptRef.Open ();
		Click ("MenuPage", "OpenLogInPop");
		// After the login pop-up is asked for from MenuPage, neither LoginPage nor MenuPage is
		// shown.
		Assert.False (Shown ("LoginPage") || Shown ("MenuPage"));
		Menus.upgradeScriptRef.Open ();
		Click ("UpgradePage", "OpenLvlSelection");
		Assert.False (Shown ("UpgradePage"));
		Assert.True (Shown ("LevelSelectionPage"));
		Menus.menuScriptRef.Open ();
		Click ("MenuPage", "GotoScene");
		Host.Wait (0.02f);
		// GotoScene loads build index 3 within one step.
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void BackClosesOnePopUpAtATimeThenLeavesThePage ()
	{
		Load ("MenuBikeMaster");
		Click ("AllMenuController", "OpenStore");
		// Back closes the top layer first: the store, then the daily bonus page under it. From
		// LevelSelection or Settings it returns to MenuPage, and from UpgradePage to
		// LevelSelectionPage.
		Click ("AllMenuController", "CheckBack");
		Assert.False (Shown ("StorePage"));
		Assert.True (Shown ("MenuPage"));
		Assert.True (Shown ("DailyBonusPage"));
		Click ("AllMenuController", "CheckBack");
		Assert.False (Shown ("DailyBonusPage"));
		Click ("MenuPage", "OpenLevelSelection");
		Assert.True (Shown ("LevelSelectionPage"));
		Click ("AllMenuController", "CheckBack");
		Assert.False (Shown ("LevelSelectionPage"));
		Assert.True (Shown ("MenuPage"));
		Click ("MenuPage", "OpenSettings");
		Click ("AllMenuController", "CheckBack");
		Assert.True (Shown ("MenuPage"));
		Menus.upgradeScriptRef.Open ();
		Click ("AllMenuController", "CheckBack");
		Assert.False (Shown ("UpgradePage"));
		Assert.True (Shown ("LevelSelectionPage"));
	}

	[Fact]
	public void SignInAndOutSwapTheSkinAndMoreGamesShowsThem ()
	{
		LoadWithBonusCollected ();
		UnityEngine.UI.Image skin = Find ("SignInBtn").GetComponent<UnityEngine.UI.Image> ();
		Assert.Equal ("SignIn", skin.sprite.name);
		Click ("MenuPage", "SignInOrOut");
		Assert.True (Menu_BikeMaster.isAuthenticated);
		Assert.Equal ("SignOut", skin.sprite.name);
		Click ("MenuPage", "SignInOrOut");
		// Signing out must clear both the service's signedIn state and the menu's static flag.
		Assert.False (PlayGameServicesHandler.Instance.signedIn || Menu_BikeMaster.isAuthenticated);
		Assert.Equal ("SignIn", skin.sprite.name);
		Click ("MenuPage", "MoreGames");
		Assert.Contains ("[ads] more games", Output);
	}
}
