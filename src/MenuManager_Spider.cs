using UnityEngine;

public class MenuManager_Spider : MonoBehaviour
{
	public static MenuManager_Spider Instance;
	// Set by NextLevel_Pressed before the menu loads: the page to open on.
	public static bool Is_LevelSelPage;
	public static bool Is_MenuPage;

	public GameObject MenuPage;
	public GameObject LevelSelectionPage;
	public GameObject BikeSelectPage;
	public GameObject StorePage;
	public GameObject LoadingPage;

	void Awake ()
	{
		Instance = this;
	}

	void Start ()
	{
		// The menu page is the one shown unless level selection was asked for.
		if (Is_LevelSelPage) {
			LevelSelection_Show ();
		}
		Is_LevelSelPage = false;
		Is_MenuPage = false;
	}

	public void LevelSelection_Show ()
	{
		MenuPage.SetActive (false);
		LevelSelectionPage.SetActive (true);
		// After the page's Start, which caches the reached level that HighLightLevel reads.
		LevelSelectionPage.GetComponent<LevelSelection_Spider> ().Invoke ("HighLightLevel", 0.1f);
	}

	public void BikeSelect_Show ()
	{
		LevelSelectionPage.SetActive (false);
		BikeSelectPage.SetActive (true);
	}

	public void StorePage_Show ()
	{
		StorePage.SetActive (true);
	}

	public void StorePage_Hide ()
	{
		StorePage.SetActive (false);
	}

	public void LoadLoadingPageTo_Game ()
	{
		LoadingPage.SetActive (true);
		ProgressBar.Instance.AsyncOperationObj = Application.LoadLevelAsync (StaticVariables.LoadScene);
	}
}
