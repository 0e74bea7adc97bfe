// Stand-in for the sharing service: a share is logged, nothing is posted.
using UnityEngine;

public class FacebookHandler : MonoBehaviour
{
	public static FacebookHandler Instance;

	void Awake ()
	{
		Instance = this;
	}

	public void Share ()
	{
		Debug.Log ("[share] shared");
	}
}
