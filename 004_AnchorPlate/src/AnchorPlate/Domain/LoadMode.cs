namespace AnchorPlate
{
    /// <summary>How a plate object is made: for a plate fragment already in the document. Written for the build from its callers.</summary>
    public enum LoadMode
    {
        Existing
    }
}
