namespace Configuration
{
    public class CatalogItem
    {
    }
}
