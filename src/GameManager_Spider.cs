/*
 * Runs one play session. On load it activates only the chosen level and bike and hides every
 * panel, then shows the driving controls and starts the background music. The win and fail methods
 * act only when the matching StaticVariables flags are already set; they swap panels, music and ad
 * status, and a win also saves score, cash and unlock progress to PlayerPrefs. The static score
 * and level fields outlive this object so the complete page can read them. Leaving goes through
 * LoadLoadingPageTo_Menu, a short delay, and a tween whose end starts an async scene load.
 */
using UnityEngine;

public class GameManager_Spider : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so it refers to the most recently awakened manager.
	/// </summary>
	public static GameManager_Spider Instance = null;

	public GameObject[] Levels;

	public GameObject[] Bykes;

	public GameObject LevelComplete_UI;

	public GameObject LevelFail_UI;

	public GameObject Pause_UI;

	public GameObject Controls_UI;

	public GameObject SavePoint_UI;

	public GameObject StorePage_UI;

	public GameObject StorePage_Content;

	public GameObject PauseBtn;

	public GameObject Set_3d_LC;

	public GameObject Set_3d_LF;

	public AudioSource LF_MP3;

	public AudioSource LC_MP3;

	public AudioSource BG_MP3;

	/// <summary>
	/// The saved running total plus the last level score; static so the complete page can read it
	/// after a win updates it.
	/// </summary>
	public static int TOTALSCORE;

	public static int LEVELSCORE;

	public static int PresentLevel;

	/// <summary>
	/// This class never writes it; the level complete page reads it to choose how many stars to
	/// show.
	/// </summary>
	public static int keyCollectedNumber;

	public Color saveColor;

	public UnityEngine.UI.Image LoadingBG;

	public GameObject[] LoadingPageStuff;

	public UnityEngine.UI.Text[] Pricetexts;

	private GameObject NewLevel;

	private GameObject MyByke;

	void Awake()
	{
		// Time.timeScale is global and survives scene loads, so a scene reloaded after PauseCome
		// set it to 0 would otherwise stay frozen.
		Time.timeScale = 1f;
		Instance = this;
		// Runs in Awake so that only the selected level and bike are active before any Start
		// method runs.
		Selected_LevelsEnable();
		Selected_Bykes_Enable();
		StaticVariables.Is_LevelComplete = false;
		StaticVariables.Is_LevelFailed = false;
		StaticVariables.Is_GameStart = true;
	}

	private void Start()
	{
		// Requires an object with exactly this name in the scene; if Find returns null, the
		// .gameObject access throws.
		Controls_UI = GameObject.Find("UICamera(Controls)(Clone)").gameObject;
		// Hides every panel first, and the next lines turn the controls and pause button back on,
		// so a session starts with only those visible.
		AllMayam();

		Controls_UI.SetActive(true);
		PauseBtn.SetActive(true);
		PresentLevel = StaticVariables.my_levelSelected;
		Debug.Log("curnt lvl=" + PresentLevel);
		For_Sounds();
		
		if(AdsManager.Instance)
		{
			AdsManager.Instance.SetStatus(ReachedPage.InGame, BackButtonAction.MenuSpider);
		}
		GPlusButtonHandler.Instance.Hide();

		// Pricetexts runs parallel to AdsManager's productIds: entry i shows the string saved
		// under product i's id, or "BUY" if nothing is saved, so productIds needs at least as many
		// entries.
		for(int i = 0; i < Pricetexts.Length; i++)
		{
			Pricetexts[i].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[i].id, "BUY");
		}
	}

	private void For_Sounds()
	{
		BG_MP3.Play();
		LF_MP3.Stop();
		LC_MP3.Stop();

		// Tweens the volume up to full over one second.
		iTween.AudioTo(BG_MP3.gameObject, iTween.Hash("audiosource", BG_MP3, "volume", 1f, "time", 1f));
	}

	public void AllMayam()
	{
		PauseBtn.SetActive(false);
		Set_3d_LC.SetActive(false);
		Set_3d_LF.SetActive(false);
		SavePoint_UI.SetActive(false);
		LevelFail_UI.SetActive(false);
		LevelComplete_UI.SetActive(false);
		Pause_UI.SetActive(false);
		Controls_UI.SetActive(false);
	}

	private void Selected_LevelsEnable()
	{
		// Selection is 1-based: my_levelSelected 3 leaves only Levels[2] active, and a value
		// outside 1..Length leaves every level inactive.
		for (int i = 0; i < Levels.Length; i++)
		{
			Levels[i].SetActive(false);
			if (StaticVariables.my_levelSelected == i + 1)
			{
				Levels[i].SetActive(true);
				Debug.Log("MyLevel,i:: " + i);
			}
		}
	}

	private void Selected_Bykes_Enable()
	{
		for (int i = 0; i < Bykes.Length; i++)
		{
			Bykes[i].SetActive(false);
			// Same 1-based rule as the levels. MyByke keeps the match for save point respawns and
			// stays null if nothing matches.
			if (StaticVariables.my_bikeSelected == i + 1)
			{
				MyByke = Bykes[i];
				MyByke.SetActive(true);
				Debug.Log("MyBike:: " + i);
			}
		}
	}

	public void LevelWin_SpidM()
	{
		StaticVariables.Is_GameStart = false;
		// Rewards are granted only while the complete panel is still hidden, so a repeated call
		// cannot pay twice; the audio, ads and leaderboard steps below run on every call.
		if (StaticVariables.Is_LevelComplete && 
			!StaticVariables.Is_LevelFailed && 
			!LevelComplete_UI.activeInHierarchy)
		{
			AllMayam();

			LEVELSCORE = 1000;
			// For example, a saved total of 3000 becomes 4000. TOTALSCORE is only the fallback
			// used when no saved value exists.
			TOTALSCORE = LEVELSCORE + PlayerPrefs.GetInt("SPIDERBIKE", TOTALSCORE);
			StoreManager_Spider.AddCash(500);

			SaveScore();

			Controls_UI.SetActive(false);
			LevelComplete_UI.SetActive(true);
			Set_3d_LC.SetActive(true);

			int unlockedLevels = PlayerPrefs.GetInt(StaticVariables.prefs_Lvls);
			// Progress advances only when the finished level is the newest unlocked one: with 3
			// unlocked, winning level 3 stores 4, while replaying level 2 changes nothing.
			if (PresentLevel >= unlockedLevels)
			{
				PlayerPrefs.SetInt(StaticVariables.prefs_Lvls, unlockedLevels + 1);
			}
		}

		BG_MP3.Stop();
		LC_MP3.Play();
		
		if(AdsManager.Instance)
		{
			AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay, BackButtonAction.MenuSpider);
			AdsManager.Instance.ShowRateDialog(PresentLevel);
			AdsManager.Instance.ShowShareDialog(PresentLevel);
			GPlusButtonHandler.Instance.Show();
		}

		if(PlayGameServicesHandler.Instance)
		{
			PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(TOTALSCORE, null);
		}
		CheckAch_Unlock();

	}

	public void LevelFail_SpidM()
	{
		StaticVariables.Is_GameStart = false;
		// Both flags are checked so a session already won cannot also show the fail panels.
		if (StaticVariables.Is_LevelFailed)
		{
			if (!StaticVariables.Is_LevelComplete && 
				!LevelFail_UI.activeInHierarchy)
			{
				AllMayam();
				Controls_UI.SetActive(false);
				Set_3d_LF.SetActive(true);
				
				for (int k = 0; k < Levels.Length; k++)
				{
					Levels[k].SetActive(false);
				}
				
				// Any active save point offers the continue panel instead of the plain fail panel.
				if (Savepoints.savepoint1 || Savepoints.savepoint2)
				{
					SavePoint_UI.SetActive(true);
				}
				else
				{
					LevelFail_UI.SetActive(true);
				}
			}
		}
		if(AdsManager.Instance)
		{
			AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay, BackButtonAction.MenuSpider);
		}
		
		GPlusButtonHandler.Instance.Show();
		BG_MP3.Stop();
		LF_MP3.Play();
	}

	public void CheckAch_Unlock()
	{
		// Reads characters 1 through 4 of the stored unlock string, so it needs at least five
		// characters. A '1' at a position unlocks that position's achievement, and level-count
		// thresholds unlock the others.
		char[] nums = PlayerPrefs.GetString(StaticVariables.TotalUnlocked_Bikes).ToCharArray();
		if (PlayerPrefs.GetInt(StaticVariables.prefs_Lvls) >= 2)
			PlayGameServicesHandler.Instance.UnlockAchievement(0);
		if (nums[1] == '1')
			PlayGameServicesHandler.Instance.UnlockAchievement(1);
		if (PlayerPrefs.GetInt(StaticVariables.prefs_Lvls) >= 5)
			PlayGameServicesHandler.Instance.UnlockAchievement(3);
		if (PlayerPrefs.GetInt(StaticVariables.prefs_Lvls) >= 7)
			PlayGameServicesHandler.Instance.UnlockAchievement(2);
		if (PlayerPrefs.GetInt(StaticVariables.prefs_Lvls) >= 9)
			PlayGameServicesHandler.Instance.UnlockAchievement(4);
		if (PlayerPrefs.GetInt(StaticVariables.prefs_Lvls) >= 10)
			PlayGameServicesHandler.Instance.UnlockAchievement(5);
		if (nums[2] == '1')
			PlayGameServicesHandler.Instance.UnlockAchievement(6);
		if (PlayerPrefs.GetInt(StaticVariables.prefs_Lvls) >= 8)
			PlayGameServicesHandler.Instance.UnlockAchievement(7);
		if (nums[3] == '1')
			PlayGameServicesHandler.Instance.UnlockAchievement(8);
		if (nums[4] == '1')
			PlayGameServicesHandler.Instance.UnlockAchievement(9);
	}

	public static void SaveScore()
	{
		PlayerPrefs.SetInt("SPIDERBIKE", TOTALSCORE);
		// Writes the total and reads it straight back, so TOTALSCORE matches what PlayerPrefs
		// holds.
		TOTALSCORE = PlayerPrefs.GetInt("SPIDERBIKE", TOTALSCORE);
	}

	public void PauseCome()
	{
		StaticVariables.Is_GameStart = false;
		Controls_UI.SetActive(false);
		Pause_UI.SetActive(true);
		// Zero time scale halts physics and time-scaled updates until PauseGo restores 1.
		Time.timeScale = 0f;
	}

	public void PauseGo()
	{
		StaticVariables.Is_GameStart = true;
		Controls_UI.SetActive(true);
		Pause_UI.SetActive(false);
		Time.timeScale = 1f;
	}

	public void Store_Show()
	{
		StorePage_UI.SetActive(true);
		// Slides the store content to local y 0 over half a second.
		iTween.MoveTo(StorePage_Content.gameObject, iTween.Hash(
			"y", 0,
			"time", 0.5f,
			"delay", 0,
			"islocal", true,
			"easetype", iTween.EaseType.easeInCubic));
	}

	public void Store_Hide()
	{
		StorePage_UI.SetActive(false);
	}

	public void LifeContinueAtSavePoint()
	{
		SavePoint_UI.SetActive(false);
		// save point 1 takes precedence over save point 2. The scene is reloaded right after the
		// bike is moved.
		if (Savepoints.savepoint1)
		{
			MyByke.transform.position = Savepoints.savePointObj1.transform.position;
		}
		else if (Savepoints.savepoint2)
		{
			MyByke.transform.position = Savepoints.savePointObj2.transform.position;
		}
		Debug.Log("scene loaded");
		Application.LoadLevel(Application.loadedLevel);
	}

	public void CloseLifeAtSavePoint()
	{
		SavePoint_UI.SetActive(false);
		LevelFail_UI.SetActive(true);
		// Clearing both flags makes the next failure go straight to the fail panel.
		Savepoints.savepoint1 = false;
		Savepoints.savepoint2 = false;
	}

	public void TestLevelFunction()
	{
		StaticVariables.my_levelSelected = 1;
		StaticVariables.my_bikeSelected = 1;
	}

	public void LoadLoadingPageTo_Menu()
	{
		for(int i = 0; i < LoadingPageStuff.Length; i++)
		{
			LoadingPageStuff[i].GetComponent<MoveUIBase>().CallStart();
		}
		// The method name is passed as a string, so renaming LoadLevelToMenu breaks this call
		// silently.
		Invoke("LoadLevelToMenu", 0.3f);

	}

	void LoadLevelToMenu()
	{
		LoadingBG.enabled = true;
		LoadingBG.transform.parent.gameObject.SetActive(true);
	
		// The tween drives a value from 0 to 1, calling the named method on each update. If
		// neither flag is set, no tween starts and no scene loads.
		if(StaticVariables.Is_LoadedFromGame){
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 0, 
			"to", 1,
			"time", 0.5f,
			"easetype", iTween.EaseType.linear,
			"onupdate", "FillAmountValueToMenu",
			"delay", 0.5f));
		}else if(StaticVariables.Is_LoadedRetry){
			Debug.Log("samelevel");
			iTween.ValueTo(gameObject, iTween.Hash(
			"from", 0, 
			"to", 1,
			"time", 0.5f,
			"easetype", iTween.EaseType.linear,
			"onupdate", "FillAmountValueToRetry",
			"delay", 0.2f));
		}
	}

	void FillAmountValueToMenu(float currentVal)
	{
		// The load starts when the tween reaches 1, and the operation is handed to ProgressBar to
		// track.
		if (currentVal >= 1f)
		{
			ProgressBar.Instance.AsyncOperationObj = Application.LoadLevelAsync("MenuSpider");
			Debug.Log ("loadScene: MenuSpider");
		}
	}

	void FillAmountValueToRetry(float currentVal)
	{
		Debug.Log("samelevel");
		if (currentVal >= 1f)
		{
			ProgressBar.Instance.AsyncOperationObj = Application.LoadLevelAsync("GameSpider");
			Debug.Log ("loadScene: MenuSpider");
		}
	}
}
