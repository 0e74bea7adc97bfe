using UnityEngine;

public class DailyBonus_BM : Page_BM
{
	public static bool dailyBonusOpened;
	public UnityEngine.UI.Text rewardTxt;

	public override void Open ()
	{
		base.Open ();
		dailyBonusOpened = true;
	}

	/// <summary>
	/// Collects the bonus: adds it to the coins and stores today as collected.
	/// </summary>
	public override void Close ()
	{
		StoreManager_Spider.AddCash (RCCoins.CheckDailyCoins ());
		PlayerPrefs.SetString (RCCoins.collectedKey, RCCoins.Today ());
		base.Close ();
	}
}
