using UnityEngine;

/// <summary>
/// A BikeMaster page: Open shows it, Close hides it, OpenMenu hides it and opens the menu.
/// </summary>
public class Page_BM : MonoBehaviour
{
	public virtual void Open ()
	{
		gameObject.SetActive (true);
	}

	public virtual void Close ()
	{
		gameObject.SetActive (false);
	}

	public void OpenMenu ()
	{
		gameObject.SetActive (false);
		Menu_BikeMaster.instance.Open ();
	}
}
