namespace a
{
    /// <summary>
    /// An entry of the stair catalogue, read from its BSON file by FileEntryStore and handed out by
    /// IEntrySource. Its members are those of a stairs element (j.ElementHandle), which 057's
    /// model context finds among these entries.
    /// </summary>
    public class StairCatalogEntry : j.ElementHandle
    {
    }
}
