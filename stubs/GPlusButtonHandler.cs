// Stand-in for the sign-in button of the sign-in service: it switches its button object on and off.
using UnityEngine;

public class GPlusButtonHandler : MonoBehaviour
{
	public static GPlusButtonHandler Instance;
	public GameObject button;

	void Awake ()
	{
		Instance = this;
	}

	public void Show ()
	{
		button.SetActive (true);
	}

	public void Hide ()
	{
		button.SetActive (false);
	}
}
