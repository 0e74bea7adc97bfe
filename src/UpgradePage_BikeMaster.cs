/// <summary>
/// A Page_BM whose OpenLvlSelection closes itself, then opens lvlSelection.
/// </summary>
public class UpgradePage_BikeMaster : Page_BM
{
	public LevelSelection_BikeMaster lvlSelection;

	public void OpenLvlSelection ()
	{
		Close ();
		lvlSelection.Open ();
	}
}
