using UnityEngine;

public class Tutorialhelp : MonoBehaviour
{
	public static Tutorialhelp Obj;
	public static bool HelpMode;
	public static int Helpcount;
	public GameObject Testlevelbtn;
	public GameObject[] helpSteps;

	void Awake ()
	{
		Obj = this;
	}

	/// <summary>
	/// Shows help step Helpcount and hides the others.
	/// </summary>
	public void Nexthelp ()
	{
		for (int i = 0; i < helpSteps.Length; i++) {
			helpSteps [i].SetActive (i == Helpcount);
		}
	}
}
