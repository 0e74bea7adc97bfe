/*
 * Fills the level complete panel each time it is enabled after a win: level number, scores and
 * cash, a random praise line, a scale-in tween and a star animation based on keys collected. Start
 * registers the instance and sets the cash text, and OnEnable refreshes it again with the other
 * values.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelCompletePage_Spider : MonoBehaviour
{
	public static LevelCompletePage_Spider Instance;

	public Text LevelScore_V;

	public Text TotalScore_V;

	public Text Coins_V;

	public GameObject[] Stars;

	public Text LevelNumber;

	public Text textToShow;
	private string[] BadgeNames = new string[] {
		"Good Job!", "Exciting Drive!", "You did it!"
	};

	void Start()
	{
		Instance = this;
		// Unity runs OnEnable before Start on first activation, so the cash text is set in both
		// places.
		Coins_V.text = string.Empty + StoreManager_Spider.GetCash();
	}

	private void OnEnable()
	{
		// The panel stays untouched unless the win flag is set, since the game manager sets that
		// flag before it activates this panel.
		if (StaticVariables.Is_LevelComplete)
		{
			LevelNumber.text = "Level " + GameManager_Spider.PresentLevel;
			TotalScore_V.text = "Total Score  : " + GameManager_Spider.TOTALSCORE;
			LevelScore_V.text = "Track Score  : " + GameManager_Spider.LEVELSCORE;
			Coins_V.text = string.Empty + StoreManager_Spider.GetCash();
			LvlComp_Come();

			// The int Random.Range excludes its upper bound, so every index it returns is valid.
			textToShow.text = BadgeNames[UnityEngine.Random.Range(0, BadgeNames.Length)];
			ShowStars();
		}
	}

	public void LvlComp_Come()
	{
		iTween.ScaleTo(gameObject,
			iTween.Hash("x", 0.9, "y", 0.9, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.linear));
	}

	private void ShowStars()
	{
		// Three or more keys grow all three stars with delays of 1, 1.2 and 1.4 s; two grow the
		// first two and snap the third to zero; one grows only the first. Zero deactivates each
		// star. The branches that grow stars index Stars[0..2] directly, so they need at least
		// three entries.
		for (int m = 0; m < Stars.Length; m++)
		{
			if (GameManager_Spider.keyCollectedNumber >= 3)
			{
				iTween.ScaleTo(Stars[0].gameObject, iTween.Hash(
					"x",
					1f, 
					"y", 
					1f, 
					"time", 
					0.5,
					"islocal", 
					true, 
					"delay", 
					1f,
					"easetype", 
					iTween.EaseType.easeInExpo));

				iTween.ScaleTo(Stars[1].gameObject, iTween.Hash(
					"x", 
					1f, 
					"y", 
					1f, 
					"time", 
					0.5,
					"islocal", 
					true, 
					"delay", 
					1.2f, 
					"easetype", 
					iTween.EaseType.easeInExpo));

				iTween.ScaleTo(Stars[2].gameObject, iTween.Hash(
					"x",
					1f, 
					"y", 
					1f, 
					"time", 
					0.5,
					"islocal", 
					true, 
					"delay", 
					1.4f, 
					"easetype", 
					iTween.EaseType.easeInExpo));
			}
			else if (GameManager_Spider.keyCollectedNumber == 2)
			{
				iTween.ScaleTo(Stars[0].gameObject, iTween.Hash(
					"x", 1f, 
					"y", 1f, 
					"time", 0.5,
					"islocal", true, 
					"delay", 1f, 
					"easetype", iTween.EaseType.easeInExpo));

				iTween.ScaleTo(Stars[1].gameObject, iTween.Hash(
					"x", 1f, 
					"y", 1f, 
					"time", 0.5,
					"islocal", true, 
					"delay", 1.2f, 
					"easetype", iTween.EaseType.easeInExpo));
				
				iTween.ScaleTo(Stars[2].gameObject, iTween.Hash(
					"x", 0f, 
					"y", 0f, 
					"time", 0,
					"islocal", true, 
					"delay", 0f, 
					"easetype", iTween.EaseType.easeInExpo));
			}
			else if (GameManager_Spider.keyCollectedNumber == 1)
			{
				iTween.ScaleTo(Stars[0].gameObject, iTween.Hash(
					"x", 1f, 
					"y", 1f, 
					"time", 0.5,
					"islocal", true, 
					"delay", 1f, 
					"easetype", iTween.EaseType.easeInExpo));

				iTween.ScaleTo(Stars[1].gameObject, iTween.Hash(
					"x", 0f, 
					"y", 0f, 
					"time", 0,
					"islocal", true, 
					"delay", 0f, 
					"easetype", iTween.EaseType.easeInExpo));
				
				iTween.ScaleTo(Stars[2].gameObject, iTween.Hash(
					"x", 0f, 
					"y", 0f, 
					"time", 0,
					"islocal", true, 
					"delay", 0f, 
					"easetype", iTween.EaseType.easeInExpo));
			}
			else
			{
				Stars[m].SetActive(false);
			}
		}
	}
}
