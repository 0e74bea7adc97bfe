/// <summary>
/// Adds to Page_BM one static SelectedLevel value, zero until assigned.
/// </summary>
public class LevelSelection_BikeMaster : Page_BM
{
	public static int SelectedLevel;
}
