/*
 * Runs the main menu: it keeps the camera on a showcase bike, slides menu elements in with iTween
 * when opened, and hands off to the level, world, settings or login screens by closing itself
 * first. Static flags hold sign-in state and where the player came from, and instance exposes the
 * live menu to other scripts.
 */
using UnityEngine;

public class Menu_BikeMaster : MonoBehaviour 
{
	public GameObject menuSet;
	public LevelSelection_BikeMaster lvlSelection;
	public Settings_BikeMaster settingsRef;
	public SelectWorld_BM selectWorldRef;
	public logInPage_BM loginScriptRef;
	public GameObject[] objectsType1,objectsType2,objectsType3,objectsType4;
	public UnityEngine.UI.Button signInBtn;
	public Sprite[] gSignSkins;
	
	public static bool isAuthenticated;
	public static bool IsMultiPlayer;
	public static bool goingtoFail;

	public static Menu_BikeMaster instance;
	public GameObject myCamera;
	public GameObject MyBike;
	public GameObject rateButtonHide;
	public GameObject MenuBike;
	public GameObject BikeStage;

	public GameObject[] Mypoints;

	public static int keyCollectedNumber;
	public static bool watchVideoBtnClicked;

	public GameObject titleNew;

	public static string iAmIn="menu";

	public static bool signInFromLB;
	public static bool signInFromAch;

	private float moveValue=150;

	void Awake()
	{
		instance =this;
		// Only the exact stored string false shows the rate button; any other value, including an
		// unset key, hides it.
		if(PlayerPrefs.GetString("rated")=="false")
		{
			rateButtonHide.gameObject.SetActive(true);
		}
		else
		{
			rateButtonHide.gameObject.SetActive(false);
		}
	}
	// Use this for initialization
	void Start () 
	{
		Camera.main.gameObject.transform.position= new Vector3(59, 48.6f,64.8f);
		iTween.RotateTo(myCamera,iTween.Hash("x",3.3f,"y",-133.3f,"time",0,"easetype",iTween.EaseType.easeOutQuad));
		signInFromLB=false;
		signInFromAch=false;
		// Slide distance is half the screen height: 360 pixels on a 720-high screen, so the title
		// starts 455 above its rest spot.
		moveValue= Screen.height*0.5f;

		changeSignInSkin ();
	}
	
	 void checkAuthentication() 
	{
		if (!PlayerPrefs.HasKey("PlayingForFirstTime"))
		{	
			PlayerPrefs.SetInt("PlayingForFirstTime", 1);
		}
	}
	
	public void GotoScene ()
	{
		Application.LoadLevel("LevelEditor");
	}

	void Update ()
	{

		// Re-aimed every frame so the camera keeps tracking the bike.
		myCamera.transform.LookAt(MyBike.transform);
	}

	public void Close () 
	{
		gameObject.SetActive(false);
		IsMultiPlayer=false;
		MenuBike.SetActive(false);
		BikeStage.SetActive(false);
	}
	
	public void Open (float delay = 0f) 
	{
		MenuBike.SetActive(true);
		BikeStage.SetActive(true);

		if (iAmIn == "menu")
		{
			delay = delay ;
		}

		gameObject.SetActive(true);

		// MoveFrom starts each object at the offset position and animates it back to where it
		// currently sits.
		iTween.MoveFrom(titleNew,iTween.Hash("y",titleNew.transform.position.y+moveValue+95,"time",0.75,"delay",0.5,"easeType",iTween.EaseType.spring));

		foreach(GameObject objects1 in objectsType1)
		{
			// Stopping running tweens first keeps repeated opens from stacking animations on the
			// same object.
			iTween.Stop(objects1);
			iTween.MoveFrom(objects1,iTween.Hash("y",objects1.transform.position.y+moveValue,"time",1,"delay",1,"easeType",iTween.EaseType.easeInOutCirc));
		}
		foreach(GameObject objects2 in objectsType2)
		{
			iTween.Stop(objects2);
			iTween.MoveFrom(objects2,iTween.Hash("y",objects2.transform.position.y-(moveValue+90),"time",1,"delay",1,"easeType",iTween.EaseType.easeInOutCirc));
		}

		menuSet.SetActive(true);
		// Runs one second later and writes PlayingForFirstTime only if it was never set.
		Invoke("checkAuthentication",1);

		iAmIn="menu";
	}
	
	public void OpenLevelSelection()
	{
		Close();
		lvlSelection.Open();
	}

	public void OpenWorldSelection(bool isMultiPlayer)
	{
		Close();
		// For multiplayer the menu just closes and no screen opens here.
		if(!isMultiPlayer){
			selectWorldRef.Open();
		}else{
		}
	}

	public void OpenLogInPop()
	{
		instance.OpenWorldSelection(true);
		if(loginScriptRef.gameObject.activeSelf){
			loginScriptRef.Close();
		}
	}

	public void OpenSettings()
	{
		Close();
		settingsRef.Open();
	}

	public bool isMenuOpen()
	{
		return gameObject.activeInHierarchy;
	}

	public void showAchivs()
	{
		signInFromAch=true;
	}
	public void showLBs()
	{
		signInFromLB=true;
	}

	void changeSignInSkin(string obj="")
	{
		// gSignSkins needs at least two sprites: index 1 when signed in, 0 otherwise.
		signInBtn.image.sprite = gSignSkins[isAuthenticated ? 1 : 0];
	}

	public void SignInOrOut()
	{
		PlayGameServicesHandler.Instance.PlayGamesButtonClick();
		isAuthenticated = PlayGameServicesHandler.Instance.signedIn;
		changeSignInSkin();
	}
	
	public void MoreGames()
	{
		AdsManager.Instance.ShowMoreGames();
	}
}
