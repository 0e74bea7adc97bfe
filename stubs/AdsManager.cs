// Stand-in for the ad service: no ads are shown here; the calls are logged. A rewarded video counts as
// watched at once, and its reward is handed on to the game.
using UnityEngine;

public enum RewardType { Unlock, WatchToResume, Coins }

public enum ReachedPage { InGame, LevelComplete, LevelFail }

public enum BackButtonAction { MenuSpider }

public class AdsManager : MonoBehaviour
{
	/// <summary>A store product; its id keys the price that the game shows.</summary>
	public class Product
	{
		public string id;
	}

	public static AdsManager Instance;
	public Product[] productIds;
	public float levelCompleteAdDelay;
	public float levelFailAdDelay;

	void Awake ()
	{
		Instance = this;
	}

	public void SetStatus (ReachedPage page, BackButtonAction back)
	{
		Debug.Log ("[ads] page " + page);
	}

	public void SetStatusWithDelay (ReachedPage page, float delay, BackButtonAction back)
	{
		Debug.Log ("[ads] page " + page + " after " + delay + " s");
	}

	public void ShowRateDialog (int level)
	{
		Debug.Log ("[ads] rate dialog at level " + level);
	}

	public void ShowShareDialog (int level)
	{
		Debug.Log ("[ads] share dialog at level " + level);
	}

	public void ShowMoreGames ()
	{
		Debug.Log ("[ads] more games");
	}

	public void ShowRewardedVideo (RewardType reward)
	{
		Debug.Log ("[ads] rewarded video watched: " + reward);
		if (reward == RewardType.Unlock)
			BikeSelect_Spider.Instance.VideoWatchedSuccessfully ();
		else if (reward == RewardType.WatchToResume)
			GameManager_Spider.Instance.LifeContinueAtSavePoint ();
		else
			StoreManager_Spider.AddCash (500);
	}
}
