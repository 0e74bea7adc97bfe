/// <summary>
/// A Page_BM whose Close runs OpenMenu in place of the base Close.
/// </summary>
public class StorePage_BM : Page_BM
{
	public override void Close ()
	{
		OpenMenu ();
	}
}
