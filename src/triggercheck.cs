using UnityEngine;

public class triggercheck
{
	// The editor's respawn point; zero stands for none.
	public static Vector3 savepos;
}
