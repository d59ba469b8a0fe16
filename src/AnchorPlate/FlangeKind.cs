namespace AnchorPlate
{
    /// <summary>
    /// An edge's finish (outer edge, top edge, middle hole edge), as a combo's selected index gives it.
    /// Its callers name no value: they only cast indexes to it.
    /// </summary>
    public enum FlangeKind
    {

    }
}
