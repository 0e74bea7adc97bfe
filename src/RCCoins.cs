using UnityEngine;

public class RCCoins
{
	public static int dailyCoins = 100;
	public static string collectedKey = "DailyCoinsCollected";

	/// <summary>
	/// The daily bonus while today's is not collected, else 0. It changes nothing.
	/// </summary>
	public static int CheckDailyCoins ()
	{
		return PlayerPrefs.GetString (collectedKey) == Today () ? 0 : dailyCoins;
	}

	public static string Today ()
	{
		return System.DateTime.Today.ToString ("yyyy-MM-dd");
	}
}
