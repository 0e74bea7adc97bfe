/*
 * Drives a five-bike selection screen in which the static PlayerNumber (1..5) is the bike on show,
 * and the string stored under StaticVariables.TotalUnlocked_Bikes holds one character per bike,
 * with '1' meaning unlocked. Awake seeds that string, and Start copies it into TempBike and resets
 * the selection to bike 1. NextBike and PrevBike move the selection, then CheckBikeCount switches
 * the play, buy and video buttons and SetBuyPrice labels the buy button. Locked bikes unlock by
 * spending cash in CheckBikeBuy, or for bikes 2..5 by counting down the video counters kept under
 * videosKey. Each unlock writes TempBike back to PlayerPrefs and then calls CheckBikeCount.
 */
using UnityEngine;

public class BikeSelect_Spider : MonoBehaviour
{
	/*********************************************  BIKE SELECTION  *******************************************************************
	 * "PlayerNumber" holds the selected bike number (1..5) that is loaded into the GameScene
	 * */
	public static BikeSelect_Spider Instance;
	public static int PlayerNumber;
	public static int unlockedBikes = 0;
	public static string videosKey_three ="videosWatchedThree";
	public static string videosKey_five ="videosWatchedF";
	public static string videosKey_seven ="videosWatchedS";
	public static string videosKey_ten ="videosWatchedT";
	public GameObject Btn_Buy;
	public GameObject Btn_3Video;
	public GameObject Btn_5Video;
	public GameObject Btn_10Video;
	public GameObject Btn_15Video;

	public GameObject preBtn;
	public GameObject nexBtn;
	public GameObject NextToGamePlay_Btn;
	public UnityEngine.UI.Text Cash_Avail;
	/// <summary>
	/// Indexed by PlayerNumber - 1, so element 0 is bike 1 and at least five entries are needed;
	/// for example bike 3 costs BikeCost[2].
	/// </summary>
	public int[] BikeCost;
	/// <summary>
	/// In-memory copy of the unlock string, where index i is bike i + 1; the default "10000" gives
	/// exactly the five characters that PlayerNumber - 1 indexing needs.
	/// </summary>
	public char[] TempBike;


	/// <summary>
	/// One object per bike; ShowEffect leaves only index PlayerNumber - 1 active.
	/// </summary>
	public GameObject[] BikesUpgrade;
	public GameObject Effect;

	/// <summary>
	/// Four labels whose index k matches videosKey[k] and bike k + 2.
	/// </summary>
	public UnityEngine.UI.Text[] Text_UpgradeVideoCount;

	private string[] BikeNames = new string[] {"Tango", "Magneto", "Velventine", "Galaxia", "Nova"};
    /// <summary>
    /// Written by WatchRewardedVideo before the ad and read by VideoWatchedSuccessfully after it,
    /// so it carries the rewarded bike across the ad; its default of 1 matches no case there, so
    /// nothing is credited.
    /// </summary>
    public static int currentSelectedTruck = 1;
	/// <summary>
	/// PlayerPrefs keys for the remaining-video counters: element k belongs to bike k + 2, and
	/// CheckUpgradeVideoHashKey starts them at 3, 5, 10 and 15.
	/// </summary>
	public static string[] videosKey = {"VideoForUpgrade1",
	                                    "VideoForUpgrade2",
	                                    "VideoForUpgrade3",
	                                    "VideoForUpgrade4"
	};

	public static int selectedVideoSecBike = 0;
	public static int selectedVideoThirdBike = 0;
	public static int selectedVideoFourthBike = 0;
	public static int selectedVideoFifthBike = 0;
	void Awake ()
	{
		// The static Instance lets other scripts reach this screen once Awake has run.
		Instance = this;
		// Only a first run seeds the string, with bike 1 unlocked; a saved value is kept as it is.
		if (!PlayerPrefs.HasKey (StaticVariables.TotalUnlocked_Bikes)) {
			PlayerPrefs.SetString (StaticVariables.TotalUnlocked_Bikes, "10000");
		}
	}
	
	void Start ()
	{
		Cash_Avail.text = "" + StoreManager_Spider.GetCash ().ToString ();
		// Awake has already run, so the key exists and TempBike is at least the seeded length.
		TempBike = PlayerPrefs.GetString (StaticVariables.TotalUnlocked_Bikes).ToCharArray ();
		// PlayerNumber is static and outlives the scene, so the screen returns to bike 1 each time
		// it starts.
		PlayerNumber = 1;
		// Creates any missing counters before SetVideoCount reads them for the labels.
		CheckUpgradeVideoHashKey ();
		// Hint pulses: the next button after 3 seconds and the previous button after 4.
		iTween.PunchScale (nexBtn.gameObject,iTween.Hash 
		                   ("x", -0.8f,
		                    "y", -0.8f,
		                    "delay", 3f,
		                    "time", 0.5,
		                    "islocal",true
		                    ));
		iTween.PunchScale (preBtn.gameObject,iTween.Hash 
		                   ("x", -0.8f,
		                    "y", -0.8f,
		                    "delay", 4f,
		                    "time", 0.5,
		                    "islocal",true
		                    ));
	}

	public void NextBike ()
	{
		// The top bound of 5 matches the five bikes, so at bike 5 the call does nothing.
		// PlayerNumber changes first because both following calls read it.
		if (PlayerNumber < 5) {
			PlayerNumber ++;
			CheckBikeCount (PlayerNumber);
			CheckForVideoAvailablity ();

			// Pulses the opposite button 2 seconds later as a cue that the player can go back.
			iTween.PunchScale (preBtn.gameObject,iTween.Hash 
			                   ("x", -0.8f,
			                    "y", -0.8f,
			                    "delay", 2f,
			                    "time", 0.5,
			                    "islocal", true
			                    ));
			ShowEffect ();
		}
	}
	
	public void PrevBike ()
	{
		// Bike 1 is the lower bound, so at bike 1 the call does nothing.
		if (PlayerNumber > 1) {
			PlayerNumber --;
			CheckBikeCount (PlayerNumber);
			CheckForVideoAvailablity ();

			iTween.PunchScale (nexBtn.gameObject,iTween.Hash 
			                   ("x", -0.8f,
			                    "y", -0.8f,
			                    "delay", 2f,
			                    "time", 0.5,
			                    "islocal",true
			                    ));
			ShowEffect ();
		}
	}
	
	public void ShowEffect ()
	{
		// Each pass hides bike i at once (scale 0, time 0) and then re-enables and grows the
		// selected bike. When i is the selected index it is hidden and shown again, so after the
		// loop only the selected bike is active. One Effect copy is made per pass, and each copy
		// is removed after 3 seconds.
		for (int i=0; i< BikesUpgrade.Length; i++) {
			iTween.ScaleTo (BikesUpgrade [i].gameObject, iTween.Hash 
			                ("x", 0, 
			                 "y", 0,
			                 "z", 0,
			                 "time", 0f, 
			                 "easeType",iTween.EaseType.spring
			                 ));

			BikesUpgrade [i].SetActive (false);
			BikesUpgrade [PlayerNumber - 1].SetActive (true);

			iTween.ScaleTo (BikesUpgrade [PlayerNumber - 1].gameObject, iTween.Hash 
			                ("x", 1, 
			                 "y", 1,
			                 "z", 1,
			                 "time", 0.2f, 
			                 "easeType",iTween.EaseType.spring
			                 ));
			GameObject effect = Instantiate (Effect)as GameObject;
			Destroy (effect, 3);
		}
	}




	public void CheckBikeLocks ()
	{
	
		Debug.Log ("check chesukundi");
    		// Rereads the saved string, so unlocks written elsewhere are picked up before the
    		// check.
    		TempBike = PlayerPrefs.GetString (StaticVariables.TotalUnlocked_Bikes).ToCharArray ();

			// The buttons switch to the unlocked state if any character is '1', whatever bike is
			// shown; with the default "10000" this always holds.
			for (int i=0; i< TempBike.Length; i++) {
			if (TempBike [i] == '1') {
				NextToGamePlay_Btn.gameObject.SetActive (true);
				Btn_3Video.gameObject.SetActive (false);
				Btn_5Video.gameObject.SetActive (false);
				Btn_10Video.gameObject.SetActive (false);
				Btn_15Video.gameObject.SetActive (false);

				Btn_Buy.gameObject.SetActive (false);
				Debug.Log ("unlocked");
			}
		}
	}
	
	/// <summary>
	/// The parameter hides the static PlayerNumber, and callers pass that static value. An unlocked
	/// bike gets only the play button. A locked bike 2, 3, 4 or 5 gets Buy plus its 3-, 5-, 10- or
	/// 15-video button. For example, locked bike 4 shows Btn_10Video and Btn_Buy and hides play. A
	/// locked bike 1 matches no branch, so the buttons stay as they were.
	/// </summary>
	public void CheckBikeCount (int PlayerNumber)
	{
		Cash_Avail.text = "" + StoreManager_Spider.GetCash ().ToString ();
		if (TempBike [PlayerNumber-1] == '1') {
			NextToGamePlay_Btn.gameObject.SetActive (true);
			Btn_3Video.gameObject.SetActive (false);
			Btn_5Video.gameObject.SetActive (false);
			Btn_10Video.gameObject.SetActive (false);
			Btn_15Video.gameObject.SetActive (false);

			Btn_Buy.gameObject.SetActive (false);
		} else if (PlayerNumber == 2) {
			NextToGamePlay_Btn.gameObject.SetActive (false);
			Btn_3Video.gameObject.SetActive (true);
			Btn_5Video.gameObject.SetActive (false);
			Btn_10Video.gameObject.SetActive (false);
			Btn_15Video.gameObject.SetActive (false);

			Btn_Buy.gameObject.SetActive (true);
			
		} else if (PlayerNumber == 3) {
			NextToGamePlay_Btn.gameObject.SetActive (false);
			Btn_3Video.gameObject.SetActive (false);
			Btn_5Video.gameObject.SetActive (true);
			Btn_10Video.gameObject.SetActive (false);
			Btn_15Video.gameObject.SetActive (false);

			Btn_Buy.gameObject.SetActive (true);
		} else if (PlayerNumber == 4) {
			NextToGamePlay_Btn.gameObject.SetActive (false);
			Btn_3Video.gameObject.SetActive (false);
			Btn_5Video.gameObject.SetActive (false);
			Btn_10Video.gameObject.SetActive (true);
			Btn_15Video.gameObject.SetActive (false);

			Btn_Buy.gameObject.SetActive (true);
		} else if (PlayerNumber == 5) {
			NextToGamePlay_Btn.gameObject.SetActive (false);
			Btn_3Video.gameObject.SetActive (false);
			Btn_5Video.gameObject.SetActive (false);
			Btn_10Video.gameObject.SetActive (false);
			Btn_15Video.gameObject.SetActive (true);

			Btn_Buy.gameObject.SetActive (true);
		}
	}
	
	public void CheckBikeBuy ()
	{
		// A bike that is already unlocked is ignored, so it is never charged twice.
		if (TempBike [PlayerNumber-1] != '1') {
			
			Debug.Log ("" + PlayerNumber + "  " + BikeCost [PlayerNumber-1]);
			
			// The price is compared with the cash saved under StoreManager_Spider.IngameCash, and
			// an equal amount is enough. For example, a cost of 2000 with 2500 cash leaves 500 and
			// unlocks the bike.
			if (BikeCost [PlayerNumber-1] <= PlayerPrefs.GetInt (StoreManager_Spider.IngameCash)) {
				PlayerPrefs.SetInt (StoreManager_Spider.IngameCash, PlayerPrefs.GetInt (StoreManager_Spider.IngameCash) - BikeCost [PlayerNumber-1]);
				TempBike [PlayerNumber-1] = '1';
				// The string is saved before the refresh, so CheckBikeLocks and the next Start
				// both see the unlock.
				PlayerPrefs.SetString (StaticVariables.TotalUnlocked_Bikes, new string (TempBike));
				CheckBikeCount (PlayerNumber);
			
			} else {
				print (" Less Money Show Packs Here");
				// Too little cash opens the store page, and nothing is deducted.
				MenuManager_Spider.Instance.StorePage_Show ();
			
			}
			}
	}

	/// <summary>
	/// Runs after each bike change to refresh the video labels and the price.
	/// </summary>
	private void CheckForVideoAvailablity ()
	{
		SetVideoCount ();
		SetBuyPrice ();
	}

	private void SetBuyPrice ()
	{
		// Each branch uses BikeCost[PlayerNumber - 1]; for example, bike 4 shows "Buy: " +
		// BikeCost[3]. Bike 1 leaves the label unchanged. The Text child is checked before it is
		// written.
		if (PlayerNumber == 2) {
			if (Btn_Buy.GetComponentInChildren<UnityEngine.UI.Text> ()) {
				Btn_Buy.GetComponentInChildren<UnityEngine.UI.Text> ().text = "Buy: " + BikeCost [1];
			}
		}

		else if (PlayerNumber == 3) {
			if (Btn_Buy.GetComponentInChildren<UnityEngine.UI.Text> ()) {
				Btn_Buy.GetComponentInChildren<UnityEngine.UI.Text> ().text = "Buy: " + BikeCost [2];
			}
		} 

		else if (PlayerNumber == 4) {
			if (Btn_Buy.GetComponentInChildren<UnityEngine.UI.Text> ()) {
				Btn_Buy.GetComponentInChildren<UnityEngine.UI.Text> ().text = "Buy: " + BikeCost [3];
			}
		} 

		else if (PlayerNumber == 5) {
			if (Btn_Buy.GetComponentInChildren<UnityEngine.UI.Text> ()) {
				Btn_Buy.GetComponentInChildren<UnityEngine.UI.Text> ().text = "Buy: " + BikeCost [4];
			}
		}
	}

	#region VIDEO_WATCHING_EVENTS

	/// <summary>
	/// index is the bike number; only 2..5 are handled by VideoWatchedSuccessfully. It is stored
	/// before the ad is requested so the reward can find it.
	/// </summary>
	public void WatchRewardedVideo (int index)
	{
		currentSelectedTruck = index;
		AdsManager.Instance.ShowRewardedVideo (RewardType.Unlock);
	}

	/// <summary>
	/// Credits the bike saved in currentSelectedTruck, which need not be the bike now on show.
	/// </summary>
	public void VideoWatchedSuccessfully()
	{
		switch (currentSelectedTruck) {

		case 2:
			watchSuccessSecBike();
			break;
		case 3:
			watchSuccessThirdBike ();
			break;
		case 4:
			watchSuccessFourthBike ();
			break;
		case 5:
		        
			watchSuccessFifthBike ();
			break;
		}
	}

	
	/// <summary>
	/// The argument is ignored; this credits one video to bike 2 directly, without showing an ad.
	/// </summary>
	public void WatchVideoSecBike (int selectedVideoSecBike)
	{
		watchSuccessSecBike ();
	}
	
	/// <summary>
	/// Each call removes one from the bike 2 counter. Example: 3 → 2 → 1 → 0, and the third video
	/// unlocks bike 2, whichever bike is shown. The &lt;= 0 test still holds if the counter goes negative.
	/// </summary>
	public string watchSuccessSecBike ()
	{
		Debug.Log ("watchSuccessSecBike::");
		
		// The fallback of 3 matches the starting value seeded by CheckUpgradeVideoHashKey.
		int count = PlayerPrefs.GetInt (videosKey [0], 3);
		count--;
		PlayerPrefs.SetInt (videosKey [0], count);
		SetVideoCount ();
		Debug.Log ("Videos To watch:: " + PlayerPrefs.GetInt (videosKey_three, 3));
		if (PlayerPrefs.GetInt (videosKey [0], 3) <= 0) {
			TempBike [1] = '1';
			PlayerPrefs.SetString (StaticVariables.TotalUnlocked_Bikes, new string (TempBike));
			CheckBikeCount (PlayerNumber);
		}
		return "" + PlayerPrefs.GetInt (videosKey [0], 5) + "";
	}


	public void WatchVideoThirdBike (int selectedVideoThirdBike)
	{
		watchSuccessThirdBike ();
	}
	
	/// <summary>
	/// Follows the bike 2 flow with videosKey[1] and TempBike[2]. Starting from 5, the fifth call
	/// brings the counter to 0 and unlocks bike 3.
	/// </summary>
	public string watchSuccessThirdBike ()
	{
		Debug.Log ("watchSuccessThirdBike::");
		
		int count = PlayerPrefs.GetInt (videosKey [1], 5);
		count--;
		PlayerPrefs.SetInt (videosKey [1], count);
		SetVideoCount ();
		Debug.Log ("Videos To watch:: " + PlayerPrefs.GetInt (videosKey_five, 5));
		if (PlayerPrefs.GetInt (videosKey [1], 3) <= 0) {
			TempBike [2] = '1';
			PlayerPrefs.SetString (StaticVariables.TotalUnlocked_Bikes, new string (TempBike));
			CheckBikeCount (PlayerNumber);
		}
		return "" + PlayerPrefs.GetInt (videosKey [1], 3) + "";
	}

	public void WatchVideoFourthBike (int selectedVideoFourthBike)
	{
		watchSuccessFourthBike ();
	}
	
	/// <summary>
	/// Follows the bike 2 flow with videosKey[2] and TempBike[3]; bike 4 unlocks on the tenth call.
	/// </summary>
	public string watchSuccessFourthBike ()
	{
		Debug.Log ("watchSuccessFourthBike::");
		
		int count = PlayerPrefs.GetInt (videosKey [2], 10);
		count--;
		PlayerPrefs.SetInt (videosKey [2], count);
		SetVideoCount ();
		Debug.Log ("Videos To watch:: " + PlayerPrefs.GetInt (videosKey_seven, 10));
		if (PlayerPrefs.GetInt (videosKey [2], 10) <= 0) {
			TempBike [3] = '1';
			PlayerPrefs.SetString (StaticVariables.TotalUnlocked_Bikes, new string (TempBike));
			CheckBikeCount (PlayerNumber);
		}
		return "" + PlayerPrefs.GetInt (videosKey [2], 10) + "";
	}



     public void WatchVideoFifthBike (int selectedVideoFifthBike)
	{
		watchSuccessFifthBike ();
	}
	
	/// <summary>
	/// Follows the bike 2 flow with videosKey[3] and TempBike[4]; bike 5 unlocks on the fifteenth
	/// call.
	/// </summary>
	public string watchSuccessFifthBike ()
	{
		Debug.Log ("watchSuccessFifthBike::");
		
		int count = PlayerPrefs.GetInt (videosKey [3], 15);
		count--;
		PlayerPrefs.SetInt (videosKey [3], count);
		SetVideoCount ();
		Debug.Log ("Videos To watch:: " + PlayerPrefs.GetInt (videosKey [3], 15));
		if (PlayerPrefs.GetInt (videosKey [3], 15) <= 0) {
			TempBike [4] = '1';
			PlayerPrefs.SetString (StaticVariables.TotalUnlocked_Bikes, new string (TempBike));
			CheckBikeCount (PlayerNumber);
		}
		return "" + PlayerPrefs.GetInt (videosKey [3], 15) + "";
	}

	#endregion VIDEO_WATCHING_EVENTS

	public void NextButtonPressedAtBikeSelect ()
	{
		// The chosen number goes into the static StaticVariables.my_bikeSelected, which survives
		// the scene change to the game.
		StaticVariables.my_bikeSelected = PlayerNumber;
		Debug.Log ("selected bike ::" + PlayerNumber);
		
		StaticVariables.LoadScene = "GameSpider";
		MenuManager_Spider.Instance.LoadLoadingPageTo_Game ();
		StaticVariables.Is_LoadedFromMenu = true;
	}

	/// <summary>
	/// Seeds only counters that are missing, so saved video progress is kept between sessions.
	/// </summary>
	private void CheckUpgradeVideoHashKey ()
	{
		if (!PlayerPrefs.HasKey (videosKey [0])) {
			PlayerPrefs.SetInt (videosKey [0], 3);
		}

		if (!PlayerPrefs.HasKey (videosKey [1])) {
			PlayerPrefs.SetInt (videosKey [1], 5);
		} 

		if (!PlayerPrefs.HasKey (videosKey [2])) {
			PlayerPrefs.SetInt (videosKey [2], 10);
		}

		if (!PlayerPrefs.HasKey (videosKey [3])) {
			PlayerPrefs.SetInt (videosKey [3], 15);
		}
		SetVideoCount ();
	}
	

	/// <summary>
	/// A label is rewritten only while its counter is above 0. At 0 or below it keeps its last
	/// text, for example "Watch 1 Videos". GetInt without a default reads a missing key as 0.
	/// </summary>
	public void SetVideoCount ()
	{
		if (PlayerPrefs.GetInt (videosKey [0])>0) {
			Text_UpgradeVideoCount [0].text = "Watch " +  PlayerPrefs.GetInt (videosKey [0])+" Videos \n to Unlock Bike";
		}
		if (PlayerPrefs.GetInt (videosKey [1])>0) {
			Text_UpgradeVideoCount [1].text =  "Watch "+ PlayerPrefs.GetInt (videosKey [1]) +" Videos \n to Unlock Bike";
		}
		if (PlayerPrefs.GetInt (videosKey [2])>0) {
			Text_UpgradeVideoCount [2].text =  "Watch "+ PlayerPrefs.GetInt (videosKey [2])+" Videos \n to Unlock Bike";
		}
		if (PlayerPrefs.GetInt (videosKey [3])>0) {
			Text_UpgradeVideoCount [3].text =  "Watch "+ PlayerPrefs.GetInt (videosKey [3])+" Videos \n to Unlock Bike";
		}
		
	}

	/// <summary>
	/// Maps bikes 2..5 to videosKey 0..3. It works on a fresh copy of the stored string, which then
	/// becomes TempBike. With PlayerNumber 1 the index is -1 and throws. If the key is missing, GetInt
	/// returns 0, which drops to -1 and unlocks at once.
	/// </summary>
	public string WatchSuccess ()
	{
		print ("PlayerCount  :" + (PlayerNumber - 2));
		int count = PlayerPrefs.GetInt (videosKey [PlayerNumber - 2]);
		count--;
		PlayerPrefs.SetInt (videosKey [PlayerNumber - 2], count);
		SetVideoCount ();
		Debug.Log ("Videos To watch:: " + PlayerPrefs.GetInt (videosKey [PlayerNumber - 2]));
		if (PlayerPrefs.GetInt (videosKey [PlayerNumber - 2]) <= 0) {

						char[] temp = PlayerPrefs.GetString (StaticVariables.TotalUnlocked_Bikes).ToCharArray ();
						temp [PlayerNumber-1] = '1';
						PlayerPrefs.SetString (StaticVariables.TotalUnlocked_Bikes, new string (temp));
						TempBike = temp;
            			PlayerPrefs.SetInt ("StaticVariables.my_ballSelected", PlayerNumber);
		CheckBikeCount (PlayerNumber);
				}
		return "" + PlayerPrefs.GetInt (videosKey [PlayerNumber - 2]) + "";
       
	}

}
