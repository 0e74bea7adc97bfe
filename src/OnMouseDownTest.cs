/*
 * Clicking this object logs its name and reloads the current scene.
 */
using UnityEngine;

public class OnMouseDownTest : MonoBehaviour 
{
	void OnMouseDown () 
	{
		Debug.Log("----= "+gameObject.name);
			Application.LoadLevel(Application.loadedLevel);
	}
}
