/// <summary>
/// Holds one shared static ispaused flag, false until assigned.
/// </summary>
public class Editortarget
{
	public static bool ispaused;
}
