using UnityEngine;

/// <summary>
/// Values shared across scenes. The level and bike start at 1, so the game scene also opens on its own.
/// </summary>
public class StaticVariables
{
	public static string TotalUnlocked_Bikes = "TotalUnlocked_Bikes";
	public static string prefs_Lvls = "prefs_Lvls";
	public static int my_bikeSelected = 1;
	public static int my_levelSelected = 1;
	public static string LoadScene;
	public static bool Is_LoadedFromMenu;
	public static bool Is_LoadedFromGame;
	public static bool Is_LoadedRetry;
	public static bool Is_LevelComplete;
	public static bool Is_LevelFailed;
	public static bool Is_GameStart;
}
