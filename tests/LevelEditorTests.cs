/*
 * Drives the LevelEditor scene through its camera methods and simulated mouse presses. It checks
 * the opening glide, test rides, zoom limits, point jumps, crash respawns and the delete box. Most
 * tests call LoadEditor first, so the glide has ended and the editor is unpaused. The glide test
 * loads directly because it samples the state both during and after the glide.
 */
using UnityEngine;
using Xunit;

public class LevelEditorTests : GameTest
{
	static Camera View { get { return Camera.main; } }

	static void LoadEditor ()
	{
		Load ("LevelEditor");
		// Added to Load's 0.1 this gives 3.6 seconds. The glide test finds the editor unpaused
		// with TestBtn shown at that point, and still paused at 3.4.
		Host.Wait (3.5f);
	}

	/// <summary>
	/// Holds the button for one 0.02 second step and then releases it for another, so the scene
	/// sees a press and a release at the same point.
	/// </summary>
	static void Press (float x, float y)
	{
		Engine.SetMouse (x, y, true);
		Host.Wait (0.02f);
		Engine.SetMouse (x, y, false);
		Host.Wait (0.02f);
	}

	[Fact]
	public void TheEditorGlidesWhilePausedThenShowsTheTestButtonWithItsControlsRescaled ()
	{
		// The larger screen is set before loading, so the 384 by 96 Publish inset checked below is
		// the size after rescaling for it.
		Screen.width = 1920;
		Screen.height = 1080;
		Load ("LevelEditor");
		Host.Wait (3.3f);
		Assert.True (Editortarget.ispaused);
		Assert.False (Shown ("TestBtn"));
		Assert.InRange (View.transform.position.x, 20f, 22f);
		Host.Wait (0.2f);
		Assert.False (Editortarget.ispaused);
		Assert.True (Shown ("TestBtn"));
		Assert.False (Find ("spublish").GetComponent<GUITexture> ().enabled);
		Rect publish = Find ("Publish").GetComponent<GUITexture> ().pixelInset;
		Assert.Equal (384f, publish.width, 3);
		Assert.Equal (96f, publish.height, 3);
	}

	[Fact]
	public void ATestRideStartsABikeCopyAndEditingRemovesIt ()
	{
		LoadEditor ();
		Click ("Main Camera", "gotoTestScene");
		Host.Wait (0.1f);
		Transform bike = Find ("Bike(Clone)").transform;
		Assert.Equal (Find ("Playerpos").transform.position, bike.position);
		// The follow camera sits 3 units above and 12 behind the spawned bike, so a bike at (10,
		// 2, 0) puts it at (10, 5, -12).
		Assert.Equal (bike.position + new Vector3 (0, 3, -12), View.transform.position);
		Assert.True (MainView.nowinTestMode);
		Assert.True (Shown ("EditBtn"));
		Assert.False (Shown ("TestBtn"));
		Assert.False (View.GetComponent<MainCamera> ().enabled);
		Assert.Contains ("[audio] PlayArea", Output);
		Click ("Main Camera", "gotoEditScene");
		Host.Wait (0.02f);
		Assert.False (Shown ("Bike(Clone)") || Shown ("UICamera(Controls)(Clone)"));
		Assert.False (MainView.nowinTestMode);
		Assert.True (Shown ("TestBtn"));
		Assert.True (View.GetComponent<MainCamera> ().enabled);
		Assert.False (View.GetComponent<SmoothFollowCs> ().enabled);
		Assert.Equal (Find ("Playerpos").transform.position, triggercheck.savepos);
	}

	[Fact]
	public void ZoomWorksWhileHeldWithinItsLimitsAndNotWhilePaused ()
	{
		LoadEditor ();
		Click ("Main Camera", "ZoomIn");
		Assert.Equal (60f, View.fieldOfView);
		Click ("Main Camera", "ZoomInStarts");
		Click ("Main Camera", "ZoomIn");
		// Before ZoomInStarts, ZoomIn left the view at 60; once the zoom is held, one call lowers
		// it from 60 to 59.8.
		Assert.Equal (59.8f, View.fieldOfView, 4);
		View.fieldOfView = 49f;
		Click ("Main Camera", "ZoomIn");
		// A step below the lower limit clamps to 50, and ZoomOut below likewise clamps 71 to the
		// upper limit of 70.
		Assert.Equal (50f, View.fieldOfView);
		Click ("Main Camera", "ZoomOutStarts");
		View.fieldOfView = 71f;
		Click ("Main Camera", "ZoomOut");
		Assert.Equal (70f, View.fieldOfView);
		Click ("Main Camera", "FitToScreen");
		Assert.Equal (60f, View.fieldOfView);
		// While the editor is paused, ZoomOut and FitToScreen leave the field of view alone, so
		// the hand-set 55 stays.
		Editortarget.ispaused = true;
		Click ("Main Camera", "ZoomOut");
		View.fieldOfView = 55f;
		Click ("Main Camera", "FitToScreen");
		Assert.Equal (55f, View.fieldOfView);
	}

	[Fact]
	public void TheJumpsFrameTheEndAndTheStartPointAndOneDuringTheGlideLetsItEnd ()
	{
		Load ("LevelEditor");
		Click ("Main Camera", "gotoEndPoint");
		Host.Wait (3.5f);
		Assert.False (Editortarget.ispaused);
		Assert.True (Shown ("TestBtn"));
		// The first jump came during the glide, and the glide still ended. This second jump is
		// made after the glide and lands near x 130, y 15 within 0.6 seconds.
		Click ("Main Camera", "gotoEndPoint");
		Host.Wait (0.6f);
		Assert.Equal (130f, View.transform.position.x, 0);
		Assert.Equal (15f, View.transform.position.y, 0);
		Assert.True (Shown ("StartPointBtn"));
		Click ("Main Camera", "gotoStartPoint");
		Host.Wait (0.5f);
		Assert.Equal (0f, View.transform.position.x, 0);
		Assert.True (Shown ("EndPointBtn"));
	}

	[Fact]
	public void ACrashRespawnsTheBikeASecondLaterAtTheSavePointElseAtPlayerpos ()
	{
		LoadEditor ();
		Click ("Main Camera", "gotoTestScene");
		triggercheck.savepos = new Vector3 (40, 3);
		Motorcycle_Controller.crash = true;
		// At 0.9 seconds after the crash the bike copy still exists. By 1.1 seconds it is gone,
		// the crash flag is cleared and the respawned model stands at the save point.
		Host.Wait (0.9f);
		Assert.True (Shown ("Bike(Clone)"));
		Host.Wait (0.2f);
		Assert.False (Shown ("Bike(Clone)") || Motorcycle_Controller.crash);
		Assert.Equal (new Vector3 (40, 3), Find ("modified_arj5_3_orgnew(Clone)").transform.position);
		// A zero save point makes the respawn use Playerpos instead.
		triggercheck.savepos = Vector3.zero;
		Motorcycle_Controller.crash = true;
		Host.Wait (1.1f);
		Assert.Equal (Find ("Playerpos").transform.position, Find ("modified_arj5_3_orgnew(Clone)").transform.position);
	}

	[Fact]
	public void ASelectedObjectShowsTheDeleteBox ()
	{
		LoadEditor ();
		// With nothing selected, a press on the right deletes nothing. With an object selected, a
		// press on the left still deletes nothing, while the same right-hand press logs Deleted.
		Press (1200, 340);
		Assert.DoesNotContain ("Deleted", Output);
		RTController.selectedObject = Find ("Window");
		Press (100, 340);
		Assert.DoesNotContain ("Deleted", Output);
		Press (1200, 340);
		Assert.Contains ("Deleted", Output);
		// The testing-mode flag follows the selection: it is set while an object is selected and
		// cleared one step after the selection is cleared.
		Assert.True (Inventory.IsTestingModeEnabled);
		RTController.selectedObject = null;
		Host.Wait (0.02f);
		Assert.False (Inventory.IsTestingModeEnabled);
	}
}
