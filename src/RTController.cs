using UnityEngine;

public class RTController
{
	// The object selected in the editor, or null.
	public static GameObject selectedObject;
}
