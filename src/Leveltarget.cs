using UnityEngine;

public class Leveltarget
{
	public static bool isreset;
	public static float levelStartTime;

	/// <summary>
	/// Restarts the level timer.
	/// </summary>
	public static void ResetTimer ()
	{
		levelStartTime = Time.time;
	}
}
