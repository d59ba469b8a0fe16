namespace a
{
    /// <summary>
    /// An entry of the stair catalogue, read from its BSON file by FileEntryStore and handed out by
    /// IEntrySource. No caller reads a member of it, so it declares none.
    /// </summary>
    public class ax
    {
    }
}
