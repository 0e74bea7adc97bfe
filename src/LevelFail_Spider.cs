/*
 * Each time the fail panel is enabled, it shows one of four messages at random.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFail_Spider : MonoBehaviour
{
	public Text Matter;
	private string[] failText = new string[]{
		"Try again now!","You Failed!","Track Crash!","Bike Busted!"
	};

	private void OnEnable()
	{
		Matter.text = failText[UnityEngine.Random.Range(0, failText.Length)];
	}
}
