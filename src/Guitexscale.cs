using UnityEngine;

public class Guitexscale
{
	public static float ydashval;
	public static float zval;

	/// <summary>
	/// Scales a control from the design size to the screen, keeping its shape: afterwards
	/// Screen.width / ydashval is its width and Screen.width / zval its height.
	/// </summary>
	public static void buttoncalculations (float width, float height, float designWidth, float designHeight)
	{
		float scale = System.Math.Min (Screen.width / designWidth, Screen.height / designHeight);
		ydashval = Screen.width / (width * scale);
		zval = Screen.width / (height * scale);
	}
}
