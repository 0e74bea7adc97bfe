/*
 * Handles the click events of the menu and in-game UI. Every handler except SignIn first plays the
 * "BUTTON" clip from Resources at the MainCamera position. Each then hands its work to a shared
 * instance: AdsManager for rewarded videos and more games, GameManager_Spider for leaving a level,
 * PlayGameServicesHandler, FacebookHandler, and Purchaser for products 0..7. Leaving a level
 * clears both Savepoints flags and sets static StaticVariables flags that outlive the scene load.
 */
using UnityEngine;

public class ButtonEventHandler_Spider : MonoBehaviour
{
	//*****************************  BUTTON EVENT HANDLER , UI FLOW ,  BUTTON CLICK EVENTS **************************************************

	public void Sound_Btn ()
	{
		// Needs an object tagged MainCamera; otherwise FindWithTag returns null and reading
		// transform throws.
		AudioSource.PlayClipAtPoint (Resources.Load ("BUTTON") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
	}

	public void Resume_Pressed ()
	{
		AudioSource.PlayClipAtPoint (Resources.Load ("BUTTON") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		Debug.Log ("resume pressed");
		// This handler does not resume play itself; resuming depends on the WatchToResume reward.
		AdsManager.Instance.ShowRewardedVideo (RewardType.WatchToResume);
	}

	public void CloseResume_Pressed ()
	{
		AudioSource.PlayClipAtPoint (Resources.Load ("BUTTON") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		Debug.Log ("closing the savepoint offer");
		GameManager_Spider.Instance.CloseLifeAtSavePoint ();
	}
	
	
	public void NextLevel_Pressed ()
	{
		AudioSource.PlayClipAtPoint (Resources.Load ("BUTTON") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);

		// Levels up to 9 return to the level-select page, and later levels return to the main
		// menu; for example, PresentLevel 10 goes to the menu.
		if (GameManager_Spider.PresentLevel <= 9) {
			MenuManager_Spider.Is_LevelSelPage = true;
		} else {
			MenuManager_Spider.Is_MenuPage = true;
		}
		GameManager_Spider.Instance.AllMayam ();
		// Both savepoint flags are cleared before leaving so they don't carry into the next load.
		Savepoints.savepoint1 = false;
		Savepoints.savepoint2 = false;
		
		StaticVariables.LoadScene = "GameSpider";
		GameManager_Spider.Instance.LoadLoadingPageTo_Menu ();
		StaticVariables.Is_LoadedFromGame = true;
		
		Debug.Log ("nextpressed");
	}

	public void Home_Pressed ()
	{
		AudioSource.PlayClipAtPoint (Resources.Load ("BUTTON") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		// A scene load does not reset Time.timeScale, so it is set back to 1 here before leaving.
		Time.timeScale = 1;

		Savepoints.savepoint1 = false;
		Savepoints.savepoint2 = false;
		
		StaticVariables.LoadScene = "GameSpider";
		GameManager_Spider.Instance.LoadLoadingPageTo_Menu ();
		StaticVariables.Is_LoadedFromGame = true;
		
		Debug.Log ("homepressed");
	}

	public void Retry_Pressed ()
	{
		AudioSource.PlayClipAtPoint (Resources.Load ("BUTTON") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		Time.timeScale = 1;

		Savepoints.savepoint1 = false;
		Savepoints.savepoint2 = false;
		
		StaticVariables.LoadScene = "GameSpider";
		GameManager_Spider.Instance.LoadLoadingPageTo_Menu ();
		StaticVariables.Is_LoadedRetry = true;
		
		
		// Reloads the current scene by build index. The static flags set above survive the reload.
		Application.LoadLevel (Application.loadedLevel);
		
		Debug.Log ("retrypressed");
	}

	public void MoreGames_Pressed ()
	{
		AudioSource.PlayClipAtPoint (Resources.Load ("BUTTON") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		AdsManager.Instance.ShowMoreGames ();
		Debug.Log ("moregamespressed");
	}
	

	public void Achievements_Pressed ()
	{
		AudioSource.PlayClipAtPoint (Resources.Load ("BUTTON") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		PlayGameServicesHandler.Instance.ShowAcheivements ();
		
	}
	
	public void LeaderBoard_Pressed ()
	{
		AudioSource.PlayClipAtPoint (Resources.Load ("BUTTON") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		PlayGameServicesHandler.Instance.ShowLeaderBoard (null);
		
	}
	
	
	public void WatchVid500_Pressed ()
	{
		AudioSource.PlayClipAtPoint (Resources.Load ("BUTTON") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);

		// Requests the Coins reward type; the amount is not set here.
		AdsManager.Instance.ShowRewardedVideo (RewardType.Coins);
		Debug.Log ("500Vidpressed");
	}

	public void FbShare_Pressed ()
	{
		AudioSource.PlayClipAtPoint (Resources.Load ("BUTTON") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		FacebookHandler.Instance.Share ();
	}

	/// <summary>
	/// Sign in to Play Services method
	/// </summary>
	public void SignIn ()
	{
		// Unlike the other handlers, this one plays no click sound.
		PlayGameServicesHandler.Instance.PlayGamesButtonClick ();
		Debug.Log ("sign");
		
	}
	public void Buy1_Pressed ()
	{
		AudioSource.PlayClipAtPoint (Resources.Load ("BUTTON") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		// Buy1 to Buy6 map to Purchaser product indices 0..5; UnlockLevels and UnlockBikes use 6
		// and 7.
		Purchaser.Instance.BuyProductID (0);
		Debug.Log ("Buy1_Pressed");
	}

	public void Buy2_Pressed ()
	{
		AudioSource.PlayClipAtPoint (Resources.Load ("BUTTON") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		Purchaser.Instance.BuyProductID (1);
		Debug.Log ("Buy1_Pressed");
	}

	public void Buy3_Pressed ()
	{
		AudioSource.PlayClipAtPoint (Resources.Load ("BUTTON") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		Purchaser.Instance.BuyProductID (2);
		Debug.Log ("Buy1_Pressed");
	}

	public void Buy4_Pressed ()
	{
		AudioSource.PlayClipAtPoint (Resources.Load ("BUTTON") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		Purchaser.Instance.BuyProductID (3);
		Debug.Log ("Buy1_Pressed");
	}

	public void Buy5_Pressed ()
	{
		AudioSource.PlayClipAtPoint (Resources.Load ("BUTTON") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		Purchaser.Instance.BuyProductID (4);
		Debug.Log ("Buy1_Pressed");
	}

	public void Buy6_Pressed ()
	{
		AudioSource.PlayClipAtPoint (Resources.Load ("BUTTON") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		Purchaser.Instance.BuyProductID (5);
		Debug.Log ("Buy1_Pressed");
	}

	public void UnlockLevels_Pressed ()
	{
		AudioSource.PlayClipAtPoint (Resources.Load ("BUTTON") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		// Product index 6 is the level unlock.
		Purchaser.Instance.BuyProductID (6);
		Debug.Log ("unlocklevelspressed");
	}

	public void UnlockBikes_Pressed ()
	{
		AudioSource.PlayClipAtPoint (Resources.Load ("BUTTON") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		// Product index 7 is the bike unlock.
		Purchaser.Instance.BuyProductID (7);
		Debug.Log ("unlockbikespressed");
	}
	
}
