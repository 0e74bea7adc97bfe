using UnityEngine;

public class MoveUIBase : MonoBehaviour
{
	/// <summary>
	/// Slides the element in from one screen width to the left.
	/// </summary>
	public void CallStart ()
	{
		iTween.MoveFrom (gameObject, iTween.Hash ("x", transform.localPosition.x - Screen.width, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));
	}
}
