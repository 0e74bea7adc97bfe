// The four scenes of the game, built in plain C# as a Unity scene would hold them, and the resources.
// Art is left out and sounds are empty clips; names matter where the scripts look them up.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Shared controls prefab, set first in Register. Every Bike call hands it to RBike.UICamera,
	/// so a bike built before Register runs gets null.
	/// </summary>
	static GameObject controls;

	/// <summary>Registers the scenes in build order, and the resources.</summary>
	public static void Register ()
	{
		// This must run before the Bike call two lines down, which reads controls. The tests find
		// this object in the game scene as UICamera(Controls)(Clone).
		controls = Engine.Prefab (new GameObject ("UICamera(Controls)"));
		// The tests count this clip's name in the output as "[audio] BUTTON" each time a button
		// handler plays its sound.
		Engine.AddResource ("BUTTON", new AudioClip { name = "BUTTON" });
		Engine.AddResource ("modified_arj5_3_orgnew", Engine.Prefab (Bike ("modified_arj5_3_orgnew", true)));
		// Scenes are indexed in call order, so MenuSpider is 0 and GameSpider is 1. The tests
		// compare these indexes with Application.loadedLevel after Home and Retry.
		Engine.AddScene ("MenuSpider", MenuSpider);
		Engine.AddScene ("GameSpider", GameSpider);
		Engine.AddScene ("MenuBikeMaster", MenuBikeMaster);
		Engine.AddScene ("LevelEditor", LevelEditor);
	}

	/// <summary>
	/// Builds the Spider menu: a camera and the shared services, a menu manager with five pages of
	/// which only MenuPage starts active, a fifteen-level grid, the bike shop page, and a bike
	/// preview with two box colliders.
	/// </summary>
	public static void MenuSpider ()
	{
		Camera camera = MainCamera ();
		Services ();
		Make ("ButtonEventHandler").AddComponent<ButtonEventHandler_Spider> ();
		MenuManager_Spider menu = Make ("MenuManager").AddComponent<MenuManager_Spider> ();
		menu.MenuPage = Make ("MenuPage", menu.gameObject);
		menu.LevelSelectionPage = Make ("LevelSelectionPage", menu.gameObject, false);
		menu.BikeSelectPage = Make ("BikeSelectPage", menu.gameObject, false);
		menu.StorePage = Make ("StorePage", menu.gameObject, false);
		menu.LoadingPage = Make ("LoadingPage", menu.gameObject, false);
		menu.LoadingPage.AddComponent<ProgressBar> ().Bar = Make ("Bar", menu.LoadingPage).AddComponent<Image> ();

		LevelSelection_Spider levels = menu.LevelSelectionPage.AddComponent<LevelSelection_Spider> ();
		levels.Levelsobj = Make ("Levels", menu.LevelSelectionPage);
		levels.Allevels = new List<GameObject> ();
		levels.Lockobj = new List<GameObject> ();
		// Creates Level1 to Level15 under Levels, each with a Levelnumber label and a Lock child.
		// The loop adds nothing to Allevels or Lockobj, which stay empty here.
		for (int i = 1; i <= 15; i++) {
			GameObject level = Make ("Level" + i, levels.Levelsobj);
			Label ("Levelnumber", level);
			Make ("Lock", level);
		}

		GameObject page = menu.BikeSelectPage;
		BikeSelect_Spider bikes = page.AddComponent<BikeSelect_Spider> ();
		bikes.Btn_Buy = Make ("Buy", page, false);
		Label ("Price", bikes.Btn_Buy);
		// The four video buttons are made inactive, in the order 3, 5, 10, 15. Index 0 to 3 of
		// this array must line up with the Btn_ fields below and with Text_UpgradeVideoCount,
		// which is built from the same array.
		GameObject[] videos = new [] { 3, 5, 10, 15 }.Select (n => Make (n + "Video", page, false)).ToArray ();
		bikes.Btn_3Video = videos [0];
		bikes.Btn_5Video = videos [1];
		bikes.Btn_10Video = videos [2];
		bikes.Btn_15Video = videos [3];
		bikes.Text_UpgradeVideoCount = videos.Select (v => Label ("Count", v)).ToArray ();
		bikes.preBtn = Make ("Prev", page);
		bikes.nexBtn = Make ("Next", page);
		bikes.NextToGamePlay_Btn = Make ("Play", page);
		bikes.Cash_Avail = Label ("Coins", page);
		// Costs by bike index line up with BikesUpgrade: 0 for Bike1, rising by 2000 to 8000 for
		// Bike5.
		bikes.BikeCost = new [] { 0, 2000, 4000, 6000, 8000 };
		// Only Bike1 starts active, because i == 1 holds only on the first pass.
		bikes.BikesUpgrade = Enumerable.Range (1, 5).Select (i => Make ("Bike" + i, page, i == 1)).ToArray ();
		bikes.Effect = Engine.Prefab (Make ("Effect"));

		ObjectOrbitRotator preview = Make ("BikePreview").AddComponent<ObjectOrbitRotator> ();
		preview.Cam = camera;
		preview.CamPoint = Make ("Pivot", preview.gameObject);
		// Both boxes sit at z 10 with box colliders: BIKE OBJECT at x 0 with scale 4, and
		// ReloadBox at x 6 with scale 2 and an OnMouseDownTest.
		Box ("BIKE OBJECT", 0, 10, 4);
		Box ("ReloadBox", 6, 10, 2).AddComponent<OnMouseDownTest> ();
	}

	/// <summary>
	/// Builds the ride scene: fifteen inactive levels and five inactive bikes, the win, fail,
	/// pause, save-point and store panels, three sounds, a loading page, two save points, and the
	/// moving paths, arrows and water.
	/// </summary>
	public static void GameSpider ()
	{
		MainCamera ();
		Services ();
		Make ("ButtonEventHandler").AddComponent<ButtonEventHandler_Spider> ();
		GameManager_Spider game = Make ("GameManager").AddComponent<GameManager_Spider> ();
		// All levels and bikes start inactive. The tests see only the selected ones shown:
		// my_levelSelected 3 gives Level3, which is index 2 here.
		game.Levels = Enumerable.Range (1, 15).Select (i => Make ("Level" + i, null, false)).ToArray ();
		game.Bykes = Enumerable.Range (1, 5).Select (i => Bike ("Byke" + i, false)).ToArray ();

		GameObject complete = game.LevelComplete_UI = Make ("LevelComplete_UI", null, false);
		LevelCompletePage_Spider page = complete.AddComponent<LevelCompletePage_Spider> ();
		page.LevelNumber = Label ("LevelNumber", complete);
		page.LevelScore_V = Label ("LevelScore", complete);
		page.TotalScore_V = Label ("TotalScore", complete);
		page.Coins_V = Label ("Coins", complete);
		page.textToShow = Label ("Badge", complete);
		page.Stars = Enumerable.Range (1, 3).Select (i => Make ("Star" + i, complete)).ToArray ();
		// Stars start at scale zero. After a win the tests expect x scale 1 on each earned star
		// and 0 on the rest.
		foreach (GameObject star in page.Stars)
			star.transform.localScale = Vector3.zero;
		game.LevelFail_UI = Make ("LevelFail_UI", null, false);
		game.LevelFail_UI.AddComponent<LevelFail_Spider> ().Matter = Label ("Message", game.LevelFail_UI);
		game.Pause_UI = Make ("Pause_UI", null, false);
		game.SavePoint_UI = Make ("SavePoint_UI", null, false);
		game.StorePage_UI = Make ("StorePage_UI", null, false);
		// StorePage_Content starts 720 below its panel. The tests expect y 0 about 0.6 s after
		// Store_Show.
		game.StorePage_Content = Make ("StorePage_Content", game.StorePage_UI, true, 0, -720);
		// One label per product1 to product8 from Services. The tests expect a stored product2
		// price in slot 1.
		game.Pricetexts = Enumerable.Range (1, 8).Select (i => Label ("Price" + i, game.StorePage_Content)).ToArray ();
		game.PauseBtn = Make ("PauseBtn");
		game.Set_3d_LC = Make ("Set_3d_LC");
		game.Set_3d_LF = Make ("Set_3d_LF");
		game.LF_MP3 = Sound ("LF_MP3");
		game.LC_MP3 = Sound ("LC_MP3");
		game.BG_MP3 = Sound ("BG_MP3");
		GameObject loading = Make ("LoadingPage", null, false);
		loading.AddComponent<ProgressBar> ().Bar = Make ("Bar", loading).AddComponent<Image> ();
		game.LoadingBG = Make ("LoadingBG", loading).AddComponent<Image> ();
		game.LoadingPageStuff = new [] { Make ("Title", loading), Make ("Tip", loading) };
		foreach (GameObject stuff in game.LoadingPageStuff)
			stuff.AddComponent<MoveUIBase> ();
		// The tests need SavePoint1 at (50, 2), because a resume from it must put Byke1 exactly
		// there.
		Make ("SavePoint1", null, true, 50, 2);
		Make ("SavePoint2", null, true, 120, 4);

		LoopingPath paths = Make ("Paths").AddComponent<LoopingPath> ();
		// Path1 starts at x 1400 and Path2 at the origin. After four seconds the tests expect
		// Path1 to lie (1660, 1000, 1000) from Path2.
		paths.path1 = Make ("Path1", null, true, 1400);
		paths.path2 = Make ("Path2");
		Renderer arrows = Make ("ArrowPanel").AddComponent<Renderer> ();
		// indexValue 1 refers to the second of these two materials, whose offset the tests check
		// against Time.time.
		arrows.materials = new [] { new Material (), new Material () };
		arrows.gameObject.AddComponent<ArrowPanelAnimation> ().indexValue = 1;
		Renderer water = Make ("Water").AddComponent<Renderer> ();
		water.materials = new [] { new Material () };
		water.gameObject.AddComponent<MaterialMover> ();
	}

	/// <summary>
	/// Builds the BikeMaster menu: eight inactive pages whose scripts are wired both into
	/// AllMenuController and into Menu_BikeMaster, then the menu buttons and the bike on its stage.
	/// </summary>
	public static void MenuBikeMaster ()
	{
		Camera camera = MainCamera ();
		Services ();
		AllMenuController_BikeMaster all = Make ("AllMenuController").AddComponent<AllMenuController_BikeMaster> ();
		// The lines below rely on this order: index 0 gets Menu_BikeMaster and index 7 gets
		// SelectWorld_BM. Reordering the names would attach scripts to the wrong pages.
		GameObject[] pages = all.pagePops = new [] { "MenuPage", "LevelSelectionPage", "SettingsPage", "StorePage", "DailyBonusPage", "LoginPage", "UpgradePage", "SelectWorldPage" }
			.Select (n => Make (n, null, false)).ToArray ();
		// Chained assignments store one component in two fields. For example, all.lvlScriptRef and
		// menu.lvlSelection hold the same LevelSelection_BikeMaster.
		Menu_BikeMaster menu = all.menuScriptRef = pages [0].AddComponent<Menu_BikeMaster> ();
		all.lvlScriptRef = menu.lvlSelection = pages [1].AddComponent<LevelSelection_BikeMaster> ();
		all.settingsScriptRef = menu.settingsRef = pages [2].AddComponent<Settings_BikeMaster> ();
		all.storepageScriptRef = pages [3].AddComponent<StorePage_BM> ();
		all.dailyBonusRef = pages [4].AddComponent<DailyBonus_BM> ();
		all.dailyBonusRef.rewardTxt = Label ("Reward", pages [4]);
		all.loginScriptRef = menu.loginScriptRef = pages [5].AddComponent<logInPage_BM> ();
		all.upgradeScriptRef = pages [6].AddComponent<UpgradePage_BikeMaster> ();
		// Sharing that component means UpgradePage's OpenLvlSelection closes the upgrade page and
		// opens pages[1].
		all.upgradeScriptRef.lvlSelection = all.lvlScriptRef;
		all.selectWorldRef = menu.selectWorldRef = pages [7].AddComponent<SelectWorld_BM> ();

		menu.menuSet = Make ("MenuSet", pages [0]);
		menu.titleNew = Make ("Title", menu.menuSet, true, 0, 300);
		menu.objectsType1 = new [] { Make ("PlayBtn", menu.menuSet, true, -200, 100), Make ("SettingsBtn", menu.menuSet, true, 200, 100) };
		menu.objectsType2 = new [] { Make ("StoreBtn", menu.menuSet, true, 0, -200) };
		// All three fields share one empty array, so a loop over any of them runs zero times.
		menu.objectsType3 = menu.objectsType4 = menu.Mypoints = new GameObject[0];
		menu.rateButtonHide = Make ("RateBtn", menu.menuSet);
		menu.signInBtn = Make ("SignInBtn", menu.menuSet).AddComponent<Button> ();
		menu.signInBtn.image = menu.signInBtn.gameObject.AddComponent<Image> ();
		menu.gSignSkins = new [] { new Sprite { name = "SignIn" }, new Sprite { name = "SignOut" } };
		menu.myCamera = camera.gameObject;
		// BikeStage sits one unit below MenuBike, at y 44 against 45. The Bike child sits at
		// MenuBike's origin.
		menu.MenuBike = Make ("MenuBike", null, true, 50, 45, 55);
		menu.MyBike = Make ("Bike", menu.MenuBike);
		menu.BikeStage = Make ("BikeStage", null, true, 50, 44, 55);
	}

	/// <summary>
	/// Builds the level editor: a camera carrying MainView, MainCamera and SmoothFollowCs; the
	/// editor buttons and sounds; start, finish and crash markers; and a tutorial with its help
	/// steps.
	/// </summary>
	public static void LevelEditor ()
	{
		Camera camera = MainCamera ();
		// Set after creation, because MainCamera always places the camera at the origin.
		camera.transform.position = new Vector3 (0, 20, -60);
		MainView view = camera.gameObject.AddComponent<MainView> ();
		camera.gameObject.AddComponent<MainCamera> ();
		camera.gameObject.AddComponent<SmoothFollowCs> ();
		view.camref = camera;
		view.testSceneBtn = Make ("TestBtn", null, false);
		view.editSceneBtn = Make ("EditBtn", null, false);
		view.startPointBtn = Make ("StartPointBtn", null, false);
		view.endPointBtn = Make ("EndPointBtn");
		view.playareaSound = new [] { new AudioClip { name = "EditArea" }, new AudioClip { name = "PlayArea" } };
		view.deleteStyl = new GUIStyle ();
		view.deleteBtn = Make ("DeleteBtn");
		// Runs before the local controls below is declared, so this bike gets the static controls
		// prefab from Register.
		view.originalBikeRef = Bike ("Bike", false);

		Make ("Startpoint");
		Make ("Finishingpoint", null, true, 150, 5);
		Make ("Playerpos", null, true, 2, 1);
		Make ("Crash", null, true, 0, -36);
		Make ("Window");
		Make ("spublish").AddComponent<GUITexture> ();
		// This local hides the static controls field for the rest of the method. Only ZoomIn and
		// Publish are parented to it.
		GameObject controls = Make ("Playarecontrols");
		Make ("ZoomIn", controls).AddComponent<GUITexture> ().pixelInset = new Rect (0, 0, 96, 96);
		Make ("Publish", controls).AddComponent<GUITexture> ().pixelInset = new Rect (0, 0, 256, 64);
		GameObject complete = Make ("Completecamera");
		complete.AddComponent<Loopmove> ();
		complete.AddComponent<Camera> ();
		Make ("LevelComplete_End", null, true, 150);

		GameObject tutorial = Make ("Tutorial");
		TutorialCheck check = tutorial.AddComponent<TutorialCheck> ();
		check.helpArrow = Make ("HelpArrow", tutorial);
		check.helpArrow.AddComponent<GUITexture> ();
		check.Arrowdirection = new [] { new Texture (), new Texture () };
		check.planess = Enumerable.Range (1, 3).Select (i => Make ("Plane" + i, tutorial)).ToArray ();
		check.MainPopUp = Make ("PopUp", tutorial).AddComponent<GUITexture> ();
		check.allTextures = Enumerable.Range (0, 12).Select (i => new Texture ()).ToArray ();
		Tutorialhelp help = tutorial.AddComponent<Tutorialhelp> ();
		help.Testlevelbtn = Make ("TestLevelBtn", tutorial);
		help.Testlevelbtn.AddComponent<Button> ();
		help.helpSteps = Enumerable.Range (0, 8).Select (i => Make ("Help" + i, tutorial, false)).ToArray ();
	}

	/// <summary>
	/// Sets the parent first so that x, y and z are local to it, and sets activity last. An object
	/// made with active false hides every child later made under it, such as each Level under the
	/// inactive LevelSelectionPage.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
	{
		GameObject made = new GameObject (name);
		if (parent != null)
			made.transform.parent = parent.transform;
		made.transform.localPosition = new Vector3 (x, y, z);
		made.SetActive (active);
		return made;
	}

	static Text Label (string name, GameObject parent)
	{
		return Make (name, parent).AddComponent<Text> ();
	}

	/// <summary>
	/// The clip takes the object's name, which the tests then look for after "[audio]", for example
	/// LF_MP3.
	/// </summary>
	static AudioSource Sound (string name)
	{
		AudioSource source = Make (name).AddComponent<AudioSource> ();
		source.clip = new AudioClip { name = name };
		return source;
	}

	/// <summary>
	/// The box keeps y at 0 and scales uniformly, so size 4 gives localScale (4, 4, 4).
	/// </summary>
	static GameObject Box (string name, float x, float z, float size)
	{
		GameObject box = Make (name, null, true, x, 0, z);
		box.transform.localScale = Vector3.one * size;
		box.AddComponent<BoxCollider> ();
		return box;
	}

	/// <summary>
	/// Reads the static controls field, so Register must have run first. Every bike, including
	/// Byke1 to Byke5, gets the same prefab.
	/// </summary>
	static GameObject Bike (string name, bool active)
	{
		GameObject bike = Make (name, null, active);
		bike.AddComponent<RBike> ().UICamera = controls;
		bike.AddComponent<Motorcycle_Controller> ();
		return bike;
	}

	/// <summary>
	/// The MainCamera tag lets GameObject.FindWithTag find this object. The AudioSource sits on the
	/// same object, but only the Camera is returned.
	/// </summary>
	static Camera MainCamera ()
	{
		GameObject camera = Make ("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<AudioSource> ();
		return camera.AddComponent<Camera> ();
	}

	static void Services ()
	{
		GameObject services = Make ("Services");
		// Eight product ids, product1 to product8, matching the eight price labels in GameSpider.
		services.AddComponent<AdsManager> ().productIds = Enumerable.Range (1, 8).Select (i => new AdsManager.Product { id = "product" + i }).ToArray ();
		services.AddComponent<Purchaser> ();
		services.AddComponent<PlayGameServicesHandler> ();
		services.AddComponent<FacebookHandler> ();
		// Made active here. The tests find GPlusButton hidden when the game starts and shown after
		// a fail.
		services.AddComponent<GPlusButtonHandler> ().button = Make ("GPlusButton", services);
		services.AddComponent<OneSignal> ();
	}
}
