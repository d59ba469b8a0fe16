namespace AnchorPlate
{
    /// <summary>How a plate object is made: for a plate fragment already in the document.</summary>
    public enum LoadMode
    {
        Existing
    }
}
