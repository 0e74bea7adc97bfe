/*
 * Builds the level-select screen from the children of Levelsobj, shows or hides each level's lock
 * from the saved progress count in PlayerPrefs, and starts the level selection. Start gathers
 * level and lock objects, sets the saved count to 1 if it is absent, applies the locks and caches
 * the count in UnlockedLvlNumbr. HighLightLevel reads that cache to scroll the list, so it gives
 * correct results only after Start has run.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class LevelSelection_Spider : MonoBehaviour
{

	public static LevelSelection_Spider Instance;
	public GameObject Levelsobj;
	public List<GameObject> Allevels;
	public List<GameObject> Lockobj;

	/// <summary>
	/// Copy of the saved progress count, filled in Start and read by HighLightLevel.
	/// </summary>
	public static int UnlockedLvlNumbr;
	//By default opens to the first level
	int LevelNo = 1;

	void Start()
	{
		Instance = this;
		//adding all levels to a list for later use
		foreach (Transform level in Levelsobj.transform) {
			Allevels.Add (level.gameObject);
			if (level.transform.Find("Levelnumber")&&level.transform.Find("Levelnumber").GetComponentInChildren<Text>()) {

				// Uses the level's name from the sixth character on, so a child named "Level7" is
				// labelled "LEVEL 7".
				level.transform.Find ("Levelnumber").GetComponentInChildren<Text> ().text = "LEVEL " + level.name.Substring (5);
			}
			if (level.transform.Find("Lock")) {
				// Lockobj indexes follow child order, counting only children that have a Lock.
				Lockobj.Add (level.transform.Find("Lock").gameObject);
			}

		}


		if (!PlayerPrefs.HasKey (StaticVariables.prefs_Lvls)) {
			PlayerPrefs.SetInt (StaticVariables.prefs_Lvls, 1);
		}
		//checks weter levels are locked or not
		CheckLocksLevels ();
		UnlockedLvlNumbr = PlayerPrefs.GetInt (StaticVariables.prefs_Lvls);
		iTween.MoveTo (Levelsobj.gameObject, iTween.Hash ("y", -250, "delay", .5, "time", 0, "islocal", true, "easeType", iTween.EaseType.linear));
	}



	//locks levels of next level automatically with the below logic
	public void CheckLocksLevels()
	{
		for (int i = 0; i < Lockobj.Count; i++) {
			// With a saved count of 3, locks 0 to 2 are hidden and the rest are shown.
			if (i <= PlayerPrefs.GetInt (StaticVariables.prefs_Lvls) - 1) {
				Lockobj [i].gameObject.SetActive (false);
			} else {
				Lockobj [i].gameObject.SetActive (true);
			}
		}
	}
	//called when user clicks on a playable level button
	public void GotoBikeSelection(int LevelNo)
	{

		// Levels above the saved count are ignored, so clicking a locked level does nothing.
		if (LevelNo <=PlayerPrefs.GetInt (StaticVariables.prefs_Lvls)) {
			
			StaticVariables.my_levelSelected = LevelNo;
			MenuManager_Spider.Instance.BikeSelect_Show ();
			Debug.Log ("selected level::" + StaticVariables.my_levelSelected);	

		}
	}
	//below logic plays a  small animation to last reached level when opened
	public void HighLightLevel()
	{
		Debug.Log ("yes here it is");
		// Scrolls in bands of three levels, and counts above 15 leave the list where it is.
		if (UnlockedLvlNumbr <= 3) {
			iTween.MoveTo (Levelsobj.gameObject, iTween.Hash ("x", -60, "time", .5, "islocal", true, "delay", .6f, "easetype", iTween.EaseType.linear));

		} else if (UnlockedLvlNumbr >= 4 && UnlockedLvlNumbr <= 6) {
			iTween.MoveTo (Levelsobj.gameObject, iTween.Hash ("x", -1300, "time", 1, "islocal", true, "delay", .6f, "easetype", iTween.EaseType.linear));

		} else if (UnlockedLvlNumbr >= 7 && UnlockedLvlNumbr <= 9) {
			iTween.MoveTo (Levelsobj.gameObject, iTween.Hash ("x", -2500, "time", 1, "islocal", true, "delay", .6f, "easetype", iTween.EaseType.linear));

		} else if (UnlockedLvlNumbr >= 10 && UnlockedLvlNumbr <= 12) {
			iTween.MoveTo (Levelsobj.gameObject, iTween.Hash ("x", -3320, "time", 1, "islocal", true, "delay", .6f, "easetype", iTween.EaseType.linear));

		} else if (UnlockedLvlNumbr >= 13 && UnlockedLvlNumbr <= 15) {
			iTween.MoveTo (Levelsobj.gameObject, iTween.Hash ("x", -4560, "time", 1, "islocal", true, "delay", .6f, "easetype", iTween.EaseType.linear));

		}

	}

}
