/// <summary>
/// A Page_BM subclass adding no members; all behavior is inherited.
/// </summary>
public class logInPage_BM : Page_BM
{
}
