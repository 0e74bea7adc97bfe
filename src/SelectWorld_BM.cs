/// <summary>
/// A Page_BM subclass adding no members; all behavior is inherited.
/// </summary>
public class SelectWorld_BM : Page_BM
{
}
