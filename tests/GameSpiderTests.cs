/*
 * Drives the GameSpider scene through the GameTest helpers. Each test seeds static fields and
 * PlayerPrefs, then calls Load, then fires a win, a fail or a named button handler through Click.
 * It then checks which objects are shown, the saved values, the label texts and the logged Output.
 * Win and Fail set their StaticVariables flag before calling the matching GameManager_Spider
 * handler. Host.Wait advances time so that delayed loads and animations settle before the asserts.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameSpiderTests : GameTest
{
	static void Win ()
	{
		StaticVariables.Is_LevelComplete = true;
		GameManager_Spider.Instance.LevelWin_SpidM ();
	}

	static void Fail ()
	{
		StaticVariables.Is_LevelFailed = true;
		GameManager_Spider.Instance.LevelFail_SpidM ();
	}

	/// <summary>
	/// Reads only x, since the stars start at uniform scale zero and an earned one ends at 1.
	/// </summary>
	static float ScaleOf (string name)
	{
		return Find (name).transform.localScale.x;
	}

	[Fact]
	public void TheGameStartsWithOnlyTheChosenLevelAndBike ()
	{
		// Selections are 1-based in object names, so 3 and 2 should show Level3 and Byke2. Only
		// the product2 price is stored, so the other slots read BUY.
		StaticVariables.my_levelSelected = 3;
		StaticVariables.my_bikeSelected = 2;
		PlayerPrefs.SetString ("product2", "$0.99");
		Load ("GameSpider");
		Assert.True (Shown ("Level3"));
		Assert.False (Shown ("Level1"));
		Assert.True (Shown ("Byke2"));
		Assert.False (Shown ("Byke1"));
		Assert.True (Shown ("UICamera(Controls)(Clone)"));
		Assert.True (Shown ("PauseBtn"));
		Assert.False (Shown ("LevelComplete_UI") || Shown ("LevelFail_UI") || Shown ("Pause_UI") || Shown ("SavePoint_UI"));
		Assert.False (Shown ("GPlusButton"));
		Assert.True (Find ("BG_MP3").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (new [] { "BUY", "$0.99", "BUY" }, GameManager_Spider.Instance.Pricetexts.Take (3).Select (t => t.text));
	}

	[Fact]
	public void AWinAwardsOnceAndFillsTheLevelCompletePage ()
	{
		// Worked numbers: SPIDERBIKE 500 plus a track score of 1000 gives the total of 1500.
		// Winning level 2 with 2 levels unlocked raises the count to 3. With keyCollectedNumber 2,
		// Star1 and Star2 end at scale 1 and Star3 at 0.
		StaticVariables.my_levelSelected = 2;
		PlayerPrefs.SetInt (StaticVariables.prefs_Lvls, 2);
		PlayerPrefs.SetInt ("SPIDERBIKE", 500);
		PlayerPrefs.SetString (StaticVariables.TotalUnlocked_Bikes, "11000");
		GameManager_Spider.keyCollectedNumber = 2;
		Load ("GameSpider");
		// Calling Win twice checks that coins and score are awarded only once: Cash stays at 500
		// and the total at 1500.
		Win ();
		Win ();
		Host.Wait (2f);
		Assert.Equal (1500, PlayerPrefs.GetInt ("SPIDERBIKE"));
		Assert.Equal (500, Cash);
		Assert.Equal (3, PlayerPrefs.GetInt (StaticVariables.prefs_Lvls));
		Assert.Equal ("Level 2", Text ("LevelNumber"));
		Assert.Equal ("Track Score  : 1000", Text ("LevelScore"));
		Assert.Equal ("Total Score  : 1500", Text ("TotalScore"));
		Assert.Equal ("500", Text ("Coins"));
		Assert.Contains (Text ("Badge"), new [] { "Good Job!", "Exciting Drive!", "You did it!" });
		Assert.Equal (new [] { 1f, 1f, 0f }, new [] { ScaleOf ("Star1"), ScaleOf ("Star2"), ScaleOf ("Star3") });
		Assert.False (Shown ("UICamera(Controls)(Clone)"));
		Assert.Contains ("[play] score 1500", Output);
		// Distinct lets repeated reports of an id pass; only ids 0 and 1, in that order, must
		// appear.
		Assert.Equal (new [] { 0, 1 }, PlayGameServicesHandler.Instance.unlockedAchievements.Distinct ());
	}

	[Fact]
	public void WinningAnEarlierLevelUnlocksNothingAndAFailedRunWinsNothing ()
	{
		PlayerPrefs.SetInt (StaticVariables.prefs_Lvls, 3);
		PlayerPrefs.SetString (StaticVariables.TotalUnlocked_Bikes, "10000");
		Load ("GameSpider");
		Win ();
		Assert.Equal (3, PlayerPrefs.GetInt (StaticVariables.prefs_Lvls));
		Assert.Equal (500, Cash);
		Load ("GameSpider");
		// Set after the reload and before Win, this flag makes the win pay nothing and leaves
		// LevelComplete_UI hidden.
		StaticVariables.Is_LevelFailed = true;
		Win ();
		Assert.Equal (500, Cash);
		Assert.False (Shown ("LevelComplete_UI"));
	}

	[Fact]
	public void AchievementsFollowTheirLevelAndBikeThresholds ()
	{
		Load ("GameSpider");
		// The values are set after Load, and CheckAch_Unlock is called directly, so it reads them.
		// The ids must match in exactly this order.
		PlayerPrefs.SetInt (StaticVariables.prefs_Lvls, 7);
		PlayerPrefs.SetString (StaticVariables.TotalUnlocked_Bikes, "10101");
		GameManager_Spider.Instance.CheckAch_Unlock ();
		Assert.Equal (new [] { 0, 3, 2, 6, 9 }, PlayGameServicesHandler.Instance.unlockedAchievements);
	}

	[Fact]
	public void AFailShowsTheFailPageOrTheSavepointOfferWhenACheckpointWasReached ()
	{
		Load ("GameSpider");
		Fail ();
		Assert.False (Shown ("Level1"));
		Assert.True (Shown ("LevelFail_UI"));
		Assert.False (Shown ("SavePoint_UI"));
		Assert.Contains (Text ("Message"), new [] { "Try again now!", "You Failed!", "Track Crash!", "Bike Busted!" });
		Assert.True (Shown ("GPlusButton"));
		Assert.Contains ("[audio] LF_MP3", Output);
		Load ("GameSpider");
		// With savepoint2 reached, a fail offers SavePoint_UI instead of LevelFail_UI.
		Savepoints.savepoint2 = true;
		Fail ();
		Assert.True (Shown ("SavePoint_UI"));
		Assert.False (Shown ("LevelFail_UI"));
	}

	[Fact]
	public void ResumingAtTheSavepointPutsTheBikeThereAndReloads ()
	{
		Load ("GameSpider");
		Savepoints.savepoint1 = true;
		// SavePoint1 sits at (50, 2) from Scenes. Assert.Equal goes through Vector3.Equals, which
		// allows 1e-5 of error.
		Savepoints.savePointObj1 = Find ("SavePoint1");
		Fail ();
		Click ("ButtonEventHandler", "Resume_Pressed");
		Assert.Equal (new Vector3 (50, 2), Find ("Byke1").transform.position);
		Assert.False (Shown ("SavePoint_UI"));
		GameManager_Spider before = GameManager_Spider.Instance;
		// A new GameManager_Spider instance after the short wait shows that the scene was
		// reloaded.
		Host.Wait (0.02f);
		Assert.NotSame (before, GameManager_Spider.Instance);
		Assert.True (Shown ("Level1"));
	}

	[Fact]
	public void ClosingTheSavepointOfferShowsTheFailPageAndClearsTheCheckpoints ()
	{
		Load ("GameSpider");
		Savepoints.savepoint1 = true;
		Fail ();
		Click ("ButtonEventHandler", "CloseResume_Pressed");
		Assert.True (Shown ("LevelFail_UI"));
		Assert.False (Shown ("SavePoint_UI"));
		Assert.False (Savepoints.savepoint1);
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartsIt ()
	{
		Load ("GameSpider");
		// Click names an object and a handler method. Pause should set timeScale to 0 and hide the
		// controls clone.
		Click ("GameManager", "PauseCome");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Shown ("Pause_UI"));
		Assert.False (Shown ("UICamera(Controls)(Clone)"));
		Click ("GameManager", "PauseGo");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (Shown ("Pause_UI"));
		Assert.True (Shown ("UICamera(Controls)(Clone)"));
	}

	[Fact]
	public void TheStoreSlidesInAndHides ()
	{
		Load ("GameSpider");
		Click ("GameManager", "Store_Show");
		// StorePage_Content starts at y -720, so reaching 0 within 0.6 s means the slide has
		// finished.
		Host.Wait (0.6f);
		Assert.Equal (0f, Find ("StorePage_Content").transform.localPosition.y);
		Click ("GameManager", "Store_Hide");
		Assert.False (Shown ("StorePage_UI"));
	}

	[Theory]
	[InlineData (9, "LevelSelectionPage")]
	[InlineData (10, "MenuPage")]
	public void NextLevelGoesBackToLevelSelectionUpToLevel9ElseToTheMenu (int level, string page)
	{
		StaticVariables.my_levelSelected = level;
		PlayerPrefs.SetInt (StaticVariables.prefs_Lvls, 10);
		Load ("GameSpider");
		Click ("ButtonEventHandler", "NextLevel_Pressed");
		Assert.False (Shown ("PauseBtn"));
		Host.Wait (1.5f);
		// Index 0 is MenuSpider, the first scene registered.
		Assert.Equal (0, Application.loadedLevel);
		Assert.True (Shown (page));
		Assert.Equal (1, new [] { "LevelSelectionPage", "MenuPage" }.Count (Shown));
		Assert.False (MenuManager_Spider.Is_LevelSelPage || MenuManager_Spider.Is_MenuPage);
	}

	[Fact]
	public void HomeUnpausesAndGoesToTheMenu ()
	{
		Load ("GameSpider");
		Click ("GameManager", "PauseCome");
		Click ("ButtonEventHandler", "Home_Pressed");
		// Home restores timeScale to 1 at once, before the menu loads.
		Assert.Equal (1f, Time.timeScale);
		Host.Wait (1.5f);
		Assert.Equal (0, Application.loadedLevel);
		Assert.True (Shown ("MenuPage"));
	}

	[Fact]
	public void RetryReloadsTheGame ()
	{
		Load ("GameSpider");
		Fail ();
		Click ("ButtonEventHandler", "Retry_Pressed");
		Host.Wait (0.02f);
		// Index 1 is GameSpider, so Retry reloaded the same scene.
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (StaticVariables.Is_LoadedRetry);
		Assert.False (Shown ("LevelFail_UI"));
		Assert.True (Shown ("Level1"));
	}

	[Fact]
	public void AVideoForCoinsAdds500 ()
	{
		Load ("GameSpider");
		Click ("ButtonEventHandler", "WatchVid500_Pressed");
		Assert.Equal (500, Cash);
	}

	[Fact]
	public void PurchasesAnswerUnpaidAndGrantNothing ()
	{
		Load ("GameSpider");
		foreach (string button in new [] { "Buy1", "Buy2", "Buy3", "Buy4", "Buy5", "Buy6", "UnlockLevels", "UnlockBikes" })
			Click ("ButtonEventHandler", button + "_Pressed");
		// Eight buttons must give exactly eight refusals. No coins and no prefs_Lvls key may be
		// granted.
		Assert.Equal (8, Regex.Matches (Output, "refused: unpaid").Count);
		Assert.Contains ("product 7 refused", Output);
		Assert.Equal (0, Cash);
		Assert.False (PlayerPrefs.HasKey (StaticVariables.prefs_Lvls));
	}

	[Fact]
	public void PlayGamesSignsInAndShowsAchievementsAndTheLeaderboard ()
	{
		Load ("GameSpider");
		Click ("ButtonEventHandler", "SignIn");
		Assert.True (PlayGameServicesHandler.Instance.signedIn);
		Click ("ButtonEventHandler", "Achievements_Pressed");
		Click ("ButtonEventHandler", "LeaderBoard_Pressed");
		Assert.Contains ("[play] achievements", Output);
		Assert.Contains ("[play] leaderboard", Output);
	}

	[Fact]
	public void ShareAndMoreGamesReachTheirServices ()
	{
		Load ("GameSpider");
		Click ("ButtonEventHandler", "FbShare_Pressed");
		Click ("ButtonEventHandler", "MoreGames_Pressed");
		Assert.Contains ("[share] shared", Output);
		Assert.Contains ("[ads] more games", Output);
	}

	[Fact]
	public void ButtonsPlayTheButtonSound ()
	{
		Load ("GameSpider");
		Click ("ButtonEventHandler", "Sound_Btn");
		Click ("ButtonEventHandler", "WatchVid500_Pressed");
		// Sound_Btn and WatchVid500_Pressed each play BUTTON once, giving two matches. The
		// brackets are escaped for Regex.
		Assert.Equal (2, Regex.Matches (Output, @"\[audio\] BUTTON").Count);
	}

	[Fact]
	public void ThePathsTakeTurnsAndTheTexturesMoveWithTime ()
	{
		Load ("GameSpider");
		Host.Wait (4f);
		// After 4 s Path1 sits a fixed (1660, 1000, 1000) from Path2. The range on Path2's x
		// allows for frame timing.
		Assert.Equal (Find ("Path2").transform.position + new Vector3 (1660, 1000, 1000), Find ("Path1").transform.position);
		Assert.InRange (Find ("Path2").transform.position.x, 2900f, 2960f);
		// The offset of the second arrow material should follow Time.time. The water offset should
		// be 4.1 after the 4 s wait. Both are compared to 3 decimal places.
		Assert.Equal (Time.time, Find ("ArrowPanel").GetComponent<Renderer> ().materials [1].mainTextureOffset.x, 3);
		Assert.Equal (4.1f, Find ("Water").GetComponent<Renderer> ().material.mainTextureOffset.x, 3);
	}
}
