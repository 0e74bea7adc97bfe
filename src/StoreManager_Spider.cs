using UnityEngine;

/// <summary>
/// The coins, kept in PlayerPrefs under IngameCash.
/// </summary>
public class StoreManager_Spider
{
	public static string IngameCash = "IngameCash";

	public static int GetCash ()
	{
		return PlayerPrefs.GetInt (IngameCash);
	}

	public static void AddCash (int amount)
	{
		PlayerPrefs.SetInt (IngameCash, GetCash () + amount);
	}
}
