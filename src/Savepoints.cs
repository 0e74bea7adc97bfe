using UnityEngine;

/// <summary>
/// The checkpoints of a level: the riding code sets a flag and its object when the bike reaches one.
/// </summary>
public class Savepoints
{
	public static bool savepoint1;
	public static bool savepoint2;
	public static GameObject savePointObj1;
	public static GameObject savePointObj2;
}
