/*
 * Runs the main-menu scene. On Start it resets the level-state statics and shows the daily bonus
 * popup when coins are due. It then activates the page chosen by the static startwithPage and
 * resets that value. The back button first closes any open popup through CheckAllPops, then steps
 * back from whichever page is active.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AllMenuController_BikeMaster : MonoBehaviour
{


		/// <summary>
		/// Being static, this keeps its value across scene loads, so it can be set before this
		/// scene loads to pick the start page: 0 is the main menu, 1 is level selection, and 2 and
		/// 3 show pagePops entries 6 and 7.
		/// </summary>
		public static int startwithPage = 0;

		public Button	  multiplayerButton;
		public GameObject comingSoonTxt;


	public GameObject[] pagePops;
		public StorePage_BM storepageScriptRef;
		public LevelSelection_BikeMaster lvlScriptRef;
		public Menu_BikeMaster menuScriptRef;
		public Settings_BikeMaster settingsScriptRef;
		public UpgradePage_BikeMaster upgradeScriptRef;
		public SelectWorld_BM selectWorldRef;
		public DailyBonus_BM dailyBonusRef;
		public logInPage_BM loginScriptRef;

		private float delayy = 2f, moveValue = 100f;



	private void Start ()
	{
		MainView.nowinTestMode = false;
		Leveltarget.isreset = true;
		triggercheck.savepos = Vector3.zero;//done to #reset level pos

		Debug.Log ("slected level" + LevelSelection_BikeMaster.SelectedLevel);

		

				// The bonus opens only when coins are due and it hasn't been opened yet, and its
				// label shows that amount, so 50 due coins display as "50".
				if (RCCoins.CheckDailyCoins () > 0 && !DailyBonus_BM.dailyBonusOpened) {
			dailyBonusRef.Open ();
						dailyBonusRef.rewardTxt.text = string.Empty + RCCoins.CheckDailyCoins();
				}

		if (startwithPage == 0) {
			delayy = 5f;  
			pagePops [startwithPage].SetActive (true);
			pagePops [startwithPage].GetComponent<Menu_BikeMaster> ().Open (5f);
		} else if (startwithPage == 1) {
			delayy = 0f;    
			pagePops [0].SetActive (true);
			// Page 0 is active only briefly here, and level selection is scheduled to open 0.2
			// seconds later.
			pagePops[0].GetComponent<Menu_BikeMaster>().Invoke("OpenLevelSelection",0.2f);
			pagePops [0].SetActive (false);
		} else if(startwithPage == 2){

			delayy = 0f;  
			pagePops [0].SetActive (true);
			pagePops[6].SetActive (true);

			pagePops [0].SetActive (false);



		}else if(startwithPage == 3){

			delayy = 0f;  
			pagePops [0].SetActive (true);
			pagePops[7].SetActive (true);
			
			pagePops [0].SetActive (false);

		}



		Open (delayy);

			// Resetting here makes later loads of this scene start on the main menu unless the
			// value is set again.
			startwithPage=0;
			GameController.savepoint=Vector3.one;


	}

	void runActions(){
	}

	IEnumerator cameraStartUp ()
	{
		yield return new WaitForSeconds (0.1f);

		yield return new WaitForSeconds (3f);
		Invoke ("runActions", 8);

	}
	
	void Open (float _delay = 2f)
	{ 
	}




	public void OpenStore()
	{
		Menu_BikeMaster.instance.Close ();
		storepageScriptRef.Open ();
	}



	public void CheckBack()
	{
		Debug.Log (" -- CheckBack ");


		// Popups take priority, so if one was closed, the page underneath stays open.
		if(CheckAllPops())
			return;

		Debug.Log (" --  "+CheckAllPops());
		if (lvlScriptRef.gameObject.activeSelf) {
			lvlScriptRef.OpenMenu();

		} else if (settingsScriptRef.gameObject.activeSelf) {
			settingsScriptRef.OpenMenu();
		} else if (upgradeScriptRef.gameObject.activeSelf) {
			upgradeScriptRef.OpenLvlSelection();

		}
	}


	/// <summary>
	/// Popups are checked in a fixed order and only the first active one is handled, so each back
	/// press closes one popup. World selection returns to the menu instead of closing.
	/// </summary>
	public bool CheckAllPops()
	{//close pops first on back
			
			if(storepageScriptRef.gameObject.activeSelf){
			storepageScriptRef.Close();return true;}
		else 	if(dailyBonusRef.gameObject.activeSelf){
			dailyBonusRef.Close();return true;}

		else if(loginScriptRef.gameObject.activeSelf){
				loginScriptRef.Close();return true;}
			
			else if(selectWorldRef.gameObject.activeSelf){
			selectWorldRef.OpenMenu();return true;}

		return false;

	}
}
