/*
 * Gives the scene tests a shared base. The static constructor registers the scenes once per
 * process. The instance constructor clears PlayerPrefs, time scale, screen size, mouse and the
 * game's static fields before every test, and sends Console output to a buffer that Output reads.
 * Subclasses then call Load, Click and the lookup helpers against that fresh state.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine and the game keep static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from fresh PlayerPrefs and statics, loads the host's scenes and presses what a user
/// presses, as the host's click does.
/// </summary>
public abstract class GameTest
{
	/// <summary>
	/// Collects what is written to Console during one test, so Output holds only that test's lines.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	static GameTest ()
	{
		Scenes.Register ();
	}

	/// <summary>
	/// xUnit builds a new instance for each test, so this reset runs before every test and no
	/// static value carries over from the last one.
	/// </summary>
	protected GameTest ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1f;
		// Tests that check sizes or positions rely on this 1280 by 720 default unless they set
		// their own before loading.
		Screen.width = 1280;
		Screen.height = 720;
		Engine.SetMouse (0, 0, false);
		StaticVariables.my_levelSelected = 1;
		StaticVariables.my_bikeSelected = 1;
		StaticVariables.Is_LoadedFromGame = StaticVariables.Is_LoadedRetry = StaticVariables.Is_LevelComplete = StaticVariables.Is_LevelFailed = false;
		MenuManager_Spider.Is_LevelSelPage = MenuManager_Spider.Is_MenuPage = false;
		Savepoints.savepoint1 = Savepoints.savepoint2 = false;
		GameManager_Spider.TOTALSCORE = GameManager_Spider.keyCollectedNumber = 0;
		AllMenuController_BikeMaster.startwithPage = 0;
		DailyBonus_BM.dailyBonusOpened = Menu_BikeMaster.isAuthenticated = false;
		Motorcycle_Controller.crash = Inventory.IsTestingModeEnabled = false;
		RTController.selectedObject = null;
		triggercheck.savepos = Vector3.zero;
		Console.SetOut (output);
	}

	protected string Output { get { return output.ToString (); } }

	protected static void Load (string scene)
	{
		Engine.Load (scene);
		// The 0.1 second step lets the loaded scene start up before the test reads it.
		Host.Wait (0.1f);
	}

	protected static void Click (string objectName, string method, string argument = null)
	{
		Host.Click (objectName, method, argument);
	}

	protected static GameObject Find (string name)
	{
		return GameObject.Find (name);
	}

	protected static bool Shown (string name)
	{
		return GameObject.Find (name) != null;
	}

	protected static string Text (string name)
	{
		// If the object is missing or has no Text component, this throws and the calling test
		// fails.
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	protected static int Cash { get { return StoreManager_Spider.GetCash (); } }
}
