// Stand-in for the sign-in, achievement and leaderboard service: a local player; nothing leaves the machine.
using System.Collections.Generic;
using UnityEngine;

public class PlayGameServicesHandler : MonoBehaviour
{
	public static PlayGameServicesHandler Instance;
	public bool signedIn;
	public List<int> unlockedAchievements = new List<int> ();

	void Awake ()
	{
		Instance = this;
	}

	/// <summary>Signs the local player in, or out when signed in.</summary>
	public void PlayGamesButtonClick ()
	{
		signedIn = !signedIn;
		Debug.Log (signedIn ? "[play] signed in" : "[play] signed out");
	}

	public void ShowAcheivements ()
	{
		Debug.Log ("[play] achievements");
	}

	public void ShowLeaderBoard (string board)
	{
		Debug.Log ("[play] leaderboard");
	}

	public void PushScoreToLeaderBoard (long score, string board)
	{
		Debug.Log ("[play] score " + score);
	}

	public void UnlockAchievement (int id)
	{
		unlockedAchievements.Add (id);
		Debug.Log ("[play] achievement " + id);
	}
}
