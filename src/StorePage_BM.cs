public class StorePage_BM : Page_BM
{
}
