/*
 * Drives the camera and mode switching of a level editor scene. On start it glides the camera to a
 * preset spot while Editortarget stays paused, then after 3.5 seconds it unpauses and shows the
 * test or edit button. gotoTestScene spawns a playable bike copy, switches to the follow camera
 * and raises IsTestingModeEvent; EditMode reverses this and raises IsEditorModeEvent. Shared
 * statics such as nowinTestMode, selctedoneobj, Inventory.IsTestingModeEnabled and
 * Editortarget.ispaused gate zooming, point jumps and button visibility, and Update respawns the
 * bike after a crash.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainView : MonoBehaviour 
{

	public static List<GameObject> allobjs = new List<GameObject>();

	GameObject dummyBike;
	public GameObject originalBike;
	public GameObject originalBikeRef;

	private Vector3 camStartPos;

	private Vector3 Startposition;
	public static bool OjbDragging=false;
	public static MainView mee;
	public Camera camref;
	public bool isloaded;
	public GameObject NewlevelCompletesetup;
	static public bool selctedoneobj=false;
	public static bool nowinTestMode=false;
	bool isStart;
	bool isEnd;
	public GameObject testSceneBtn;
	public GameObject editSceneBtn;
	public GameObject startPointBtn;
	public GameObject endPointBtn;
	public static GameObject windowobj;
	bool canZoomOut;
	bool canZoomIn;

	public AudioClip[] playareaSound;
	
	public delegate void EditorMode();
	public delegate void TestingMode();
	
	public static event EditorMode IsEditorModeEvent;
	public static event TestingMode IsTestingModeEvent;

	public GUIStyle deleteStyl;
	public GameObject deleteBtn;
	/// <summary>
	/// Screen.height-Screen.height+150 is just 150. The static initializer uses the screen size at
	/// first use of the class, and OnGUI rebuilds the rectangle whenever an object is selected.
	/// </summary>
	static public Rect closeBtnBox = new Rect(Screen.width-60,Screen.height-Screen.height+150,50,50);

	void Awake()
	{
		// The static would otherwise keep its value from a previous scene load.
		nowinTestMode = false;
		if(isloaded)
		{
			GameObject.Find("Completecamera").GetComponent<Loopmove>().enabled=false;
			GameObject.Find("Completecamera").GetComponent<Camera>().enabled=false;
			if(Tutorialhelp.Obj && Tutorialhelp.HelpMode)
			{
				GameObject.Find("LevelComplete_End").transform.position=new Vector3(48.5f,-4.03f,0);
			}
		}
	}

	void Start () 
	{
		Editortarget.ispaused=true;
		// The intro glide in Update runs until stopcamera clears makeCameMove and unpauses the
		// editor.
		Invoke("stopcamera",3.5f);
		Startposition=GameObject.Find("Startpoint").transform.position;
		foreach (Transform log in GameObject.Find("Playarecontrols").transform) {
			// Each child of Playarecontrols must carry a GUITexture; its inset is rescaled from a
			// 1280x720 reference, with both sides derived from Screen.width.
			Guitexscale.buttoncalculations(log.GetComponent<GUITexture>().pixelInset.width,log.GetComponent<GUITexture>().pixelInset.height,1280,720);
			log.GetComponent<GUITexture>().pixelInset = new Rect(0,0,Screen.width/Guitexscale.ydashval,Screen.width/Guitexscale.zval);
				}

		mee = this;
		checkLevels();


		gameObject.GetComponent<SmoothFollowCs>().enabled=false;
		dummyBike=GameObject.Find("Playerpos");
		GameObject.Find("spublish").GetComponent<GUITexture>().enabled=false;
		camStartPos = Camera.main.transform.position;

		windowobj = GameObject.Find("Window");

		// At one second the editor is still paused, so switchButtons hides both buttons;
		// stopcamera calls it again once unpaused.
		Invoke("switchButtons",1);
	}

	void OnDisable()
	{
	}

	void switchButtons() {
	// The test button shows only outside testing and while unpaused; otherwise the edit button
	// needs no selection, no tutorial and no pending crash reset.
	if (!Inventory.IsTestingModeEnabled && !nowinTestMode && !Editortarget.ispaused) {
			testSceneBtn.SetActive (true);
			editSceneBtn.SetActive (false);
		} else {
			testSceneBtn.SetActive(false);
		if (!selctedoneobj && !TutorialCheck.inTutorialMoode && !iscrashed && !Editortarget.ispaused)
		{
				editSceneBtn.SetActive (true);
		} else
		{
				editSceneBtn.SetActive (false);
			}
		}
	}

	 float Lowestvaluey=-6;
	/// <summary>
	/// Finds the lowest y among objects tagged Inventory that sit below -6, defaulting to -6, and
	/// puts Crash 30 units lower. For example, a lowest y of -40 gives Crash y -70, and none gives
	/// -36.
	/// </summary>
	void LowestValue()
	{
		GameObject[] listofobjs = FindObjectsOfType<GameObject> ();
		Lowestvaluey=-6;
		print (" coming after save??? ");

		for (int i=0; i<listofobjs.Length; i++) {
						if (listofobjs [i].gameObject.tag == "Inventory") {
								if (listofobjs [i].gameObject.transform.position.y < -6) {
			
										if (listofobjs [i].gameObject.transform.position.y < 0) {
												if (Lowestvaluey > listofobjs [i].gameObject.transform.position.y)
														Lowestvaluey = listofobjs [i].gameObject.transform.position.y;
										}
								}
			
						}
				}
		print ("lowesvalue is :: "+Lowestvaluey);
		GameObject.Find ("Crash").transform.position = new Vector3 (GameObject.Find ("Crash").transform.position.x, Lowestvaluey - 30, GameObject.Find ("Crash").transform.position.z);
		}
	void stopcamera()
	{
		makeCameMove=false;
		Editortarget.ispaused=false;
		switchButtons();
	}
	bool makeCameMove=true;

	bool iscrashed;
	void Update () 
	{
		// iscrashed ensures one resetBike coroutine per crash, and resetBike clears both flags.
		if (Motorcycle_Controller.crash && !iscrashed) {
						iscrashed = true;
						StartCoroutine ("resetBike");
				}


		// A lerp factor of deltaTime times 2 closes a fixed fraction of the gap each frame, so the
		// camera eases in without overshooting.
		if(makeCameMove)
		{
				if(!TutorialCheck.inTutorialMoode)
					transform.position=Vector3.Lerp(transform.position,new Vector3(22,10,-20),Time.deltaTime*2);
				else
					transform.position=Vector3.Lerp(transform.position,new Vector3(-3.8f,-2.9f,-14.6f),Time.deltaTime*2);
		}

		if(isStart)
		{
				// Keeps the current z so the jump pans without changing zoom depth; Makefalse ends
				// it after 0.5 seconds.
				Vector3 startPoint = new Vector3(Startposition.x,Startposition.y,transform.position.z);
				transform.position=Vector3.Lerp(transform.position,startPoint,Time.deltaTime*10);
		}
		if(isEnd)
		{
			// Frames the finish point from 20 units to its left and 10 above.
			Vector3 endPoint = new Vector3(GameObject.Find("Finishingpoint").transform.position.x-20,GameObject.Find("Finishingpoint").transform.position.y+10,transform.position.z);
			transform.position=Vector3.Lerp(transform.position,endPoint,Time.deltaTime*10);
		}
	}

	void gotoEndPoint()
	{
		// Jumps are blocked only when paused and in test mode together.
		if(Editortarget.ispaused && nowinTestMode)
		{
			return;
		}
		isEnd =true;
		// After jumping to the end, only the start button stays visible, and gotoStartPoint does
		// the reverse.
		startPointBtn.SetActive(isEnd);
		endPointBtn.SetActive(!isEnd);
		Invoke ("Makefalse", 0.5f);
		if(Tutorialhelp.Obj && Tutorialhelp.HelpMode)
		{
			// Sets the tutorial to step 5 before advancing it; gotoStartPoint uses 6.
			Tutorialhelp.Helpcount =5;
			Tutorialhelp.Obj.Nexthelp();
			
		}
	}

	void gotoStartPoint()
	{
		if(Editortarget.ispaused && nowinTestMode)
		{
			return;
		}
		isStart = true;
		startPointBtn.SetActive(!isStart);
		endPointBtn.SetActive(isStart);
		Invoke("Makefalse",0.5f);
		if(Tutorialhelp.Obj && Tutorialhelp.HelpMode)
		{
			Tutorialhelp.Helpcount =6;
			Tutorialhelp.Obj.Nexthelp();
			Tutorialhelp.Obj.Testlevelbtn.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
	}

	void Makefalse()
	{
		isEnd = false;
		isStart = false;
		// Only the other pending jumps' Makefalse is cancelled; stopcamera still ends the glide.
		CancelInvoke("Makefalse");
	}

	public void ZoomIn()
	{
		// IsSizeLimitsCrossed clamps the field of view to 50–70 and swallows the call that clamps.
		// For example, 49.9 is reset to 50, and the next call can lower it to 49.8 again.
		if(IsSizeLimitsCrossed () || Editortarget.ispaused || !canZoomIn)
		{
			return;
		}
		if(TutorialCheck.inTutorialMoode)
		{
			// During the tutorial, zoom is locked until step 9; reaching step 9 shows the next
			// arrow and prompt once.
			if(TutorialCheck.HelpCount <9)
			{
				return;
			}
			// Zooming in stops once the camera z is at or below -60.
			if(transform.position.z > -60)
			{
				if(TutorialCheck.HelpCount ==9)
				{
					TutorialCheck.mee.helpArrow.gameObject.transform.position = new Vector3(0.71f,-0.01f,0.0f);
					TutorialCheck.mee.helpArrow.GetComponent<GUITexture>().texture = TutorialCheck.mee.Arrowdirection[1];
					TutorialCheck.mee.planess[2].SetActive(false);
					TutorialCheck.HelpCount ++;
					TutorialCheck.mee.MainPopUp.texture = TutorialCheck.mee.allTextures[TutorialCheck.HelpCount];
				}
				camref.fieldOfView-=0.2f;
				camref.orthographicSize-=0.1f;
			}
		}
		else
		{
			if(transform.position.z > -60)
			{
				camref.fieldOfView-=0.2f;
				camref.orthographicSize-=0.1f;
			}
		}
			// Any manual zoom cancels a running point jump.
			isStart = false;
			isEnd = false;
		
	}

	bool IsSizeLimitsCrossed()
	{
		if(camref.fieldOfView< 50)
		{
			camref.fieldOfView= 50;
			return true;
		}
		else if(camref.fieldOfView> 70)
		{
			camref.fieldOfView= 70;
			return true;
		}
		else
		{
			return false;
		}
	}

	void FitToScreen()
	{
		if(Editortarget.ispaused)
		{
			return;
		}

		camref.fieldOfView=60;
	}
	public void ZoomInStarts()
	{
		canZoomIn = true;
	}

	public void ZoomInEnds()
	{
		canZoomIn = false;
	}

	public void ZoomOutStarts()
	{
		canZoomOut = true;
	}

	public void ZoomOutEnds()
	{
		canZoomOut = false;
	}

	public void ZoomOut()
	{
		if(IsSizeLimitsCrossed () || Editortarget.ispaused || !canZoomOut)
		{
			return;
		}
		isStart = false;
		isEnd = false;
		if(TutorialCheck.inTutorialMoode)
		{
			if(TutorialCheck.HelpCount <9)
			{
				return;
			}
			// In the tutorial past step 9 with camera z below -14.6, this adds to the lines after
			// the block, making 0.4 field of view per call instead of 0.2.
			if(transform.position.z < -14.6)
			{
				camref.orthographicSize+=0.1f;
				camref.fieldOfView+=0.2f;
			}
		}
		camref.orthographicSize+=0.1f;
		camref.fieldOfView+=0.2f;
	}

	void OnGUI()
	{
		// A selected object marks selctedoneobj and sets IsTestingModeEnabled, which switchButtons
		// reads to hide the test button; both clear again only outside test mode.
		if(RTController.selectedObject!=null)
		{

			// The delete button sits at the right edge, mid-height, sized 7% of the screen width.
			closeBtnBox= new Rect(Screen.width*0.93f,Screen.height*0.5f,Screen.width*0.07f,Screen.width*0.07f);
			if(GUI.Button(closeBtnBox,"",deleteStyl))
			{
				print ("Deleted");
			}

			selctedoneobj=true;

			Inventory.IsTestingModeEnabled = true;
		} 
		else if(!nowinTestMode)
		{
			Inventory.IsTestingModeEnabled=false;
			selctedoneobj=false;
		}
	}

	public void gotoTestScene()
	{
		// Turns off free panning and turns on the follow camera for play.
		GetComponent<MainCamera>().enabled=false;
		gameObject.GetComponent<SmoothFollowCs>().enabled=true;
		Inventory.IsTestingModeEnabled =true;
		// Spawns a fresh copy so the editor's dummy bike stays in place; EditMode destroys this
		// copy.
		originalBike = Instantiate(originalBikeRef)as GameObject;
		print("bike got Initialized when Test mode enabled");
		originalBike.SetActive(true);
		originalBike.transform.position = dummyBike.transform.position;
		camref.orthographic=false;
		testSceneBtn.SetActive(false);
		editSceneBtn.SetActive(true);
		startPointBtn.SetActive(false);
		endPointBtn.SetActive(false);
		print("TestMode");
		// Raised only when something subscribes.
		IsTestingModeEvent?.Invoke();
		// playareaSound needs at least two clips.
		gameObject.GetComponent<AudioSource>().clip = playareaSound[1];
		gameObject.GetComponent<AudioSource>().Play();
		nowinTestMode = true;
		Leveltarget.ResetTimer();
		// Clearing the selection keeps OnGUI from re-flagging selctedoneobj during play.
		RTController.selectedObject = null;
		GetComponent<AudioSource>().Play();
		Setfalling();
		if(Tutorialhelp.Obj && Tutorialhelp.HelpMode)
	   {
			Tutorialhelp.Helpcount ++;
			Tutorialhelp.Obj.Nexthelp();
			
		}
	}

	public void gotoEditScene()
	{

		EditMode();

		GetComponent<AudioSource>().Stop();

	

		// Recorded as the respawn point that resetBike uses when it is non-zero.
		triggercheck.savepos=GameObject.Find("Playerpos").transform.position;
	}

	public void EditMode()
	{
		print (" aa hiding ??");
				Inventory.IsTestingModeEnabled =false;
				GetComponent<MainCamera>().enabled = true;
				gameObject.GetComponent<SmoothFollowCs> ().enabled = false;
				// Restores the fixed editor view with a 20-degree downward tilt.
				gameObject.transform.position = new Vector3 (20, 10, -20);
				gameObject.transform.rotation = Quaternion.Euler (20, 0, 0);
				Destroy (originalBike);
				dummyBike.SetActive (true);
				nowinTestMode = false;
				print ("EditMode");
				editSceneBtn.SetActive (false);
				testSceneBtn.SetActive (true);
				startPointBtn.SetActive (false);
				endPointBtn.SetActive (true);
				if(RBike.obj)
				{
					Destroy(RBike.obj.UICamera.gameObject);
				}
				Leveltarget.ResetTimer();
				// Like the testing event, raised only when something subscribes.
				IsEditorModeEvent?.Invoke();
				Resetfalling();
		Invoke("StopGPlus",2);
	}

	void StopGPlus()
	{
	}

	public IEnumerator resetBike()
	{
		// Waits one second so the crash plays out before the flags clear and a new bike spawns.
		yield return new WaitForSeconds (1);
		Motorcycle_Controller.crash = false;
		iscrashed = false;
		if(Inventory.IsTestingModeEnabled)
		{
			Destroy(originalBike);
			print("bike got Initialized when Reset");
			// A zero savepos counts as unset, so the bike respawns at Playerpos instead.
			if(triggercheck.savepos!=Vector3.zero)
			{
				// Loads the prefab by name from Resources, so it must exist under that name in a
				// Resources folder.
				originalBike = Instantiate(Resources.Load("modified_arj5_3_orgnew"),triggercheck.savepos,GameObject.Find("Playerpos").transform.rotation)as GameObject;
			}
			else
			{
				originalBike = Instantiate(Resources.Load("modified_arj5_3_orgnew"),GameObject.Find("Playerpos").transform.position,GameObject.Find("Playerpos").transform.rotation)as GameObject;
			}
		}
	}

	private string lv1=string.Empty,lv2=string.Empty,lv3=string.Empty,lv4=string.Empty;
	public void checkLevels()
	{
		// Splits lastlevel on underscores and takes up to four segments from the end. For example,
		// a_b_c gives lv1 c, lv2 b, lv3 a and leaves lv4 empty.
		string values = PlayerPrefs.GetString("lastlevel");
		char[] charArr = new char[]{'_'};
		string[] stringArr = values.Split(charArr);
		if(stringArr.Length > 0)
		{
			lv1 = stringArr[stringArr.Length-1];

		}
		if(stringArr.Length > 1)
		{
			lv2 = stringArr[stringArr.Length-2];
			
		}
		if(stringArr.Length > 2)
		{
			lv3 = stringArr[stringArr.Length-3];
			
		}
		if(stringArr.Length > 3)
		{
			lv4 = stringArr[stringArr.Length-4];
			
		}
	}

	private void Resetfalling()
	{
		for(int i =0; i <allobjs.Count;i++)
		{
		}
	}

	private void Setfalling()
	{
		for(int i =0; i <allobjs.Count;i++)
		{
		}
	}
}
