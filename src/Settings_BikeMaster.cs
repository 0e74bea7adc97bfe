/// <summary>
/// A Page_BM subclass adding no members; all behavior is inherited.
/// </summary>
public class Settings_BikeMaster : Page_BM
{
}
