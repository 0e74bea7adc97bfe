/// <summary>
/// Holds one static testing flag, false unless some code sets it.
/// </summary>
public class Inventory
{
	public static bool IsTestingModeEnabled;
}
