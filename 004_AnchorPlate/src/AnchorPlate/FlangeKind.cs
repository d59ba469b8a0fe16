namespace AnchorPlate
{
    /// <summary>
    /// An edge's finish (outer edge, top edge, middle hole edge), as a combo's selected index gives it.
    /// Written for the build from its callers, which name no value: they only cast indexes to it.
    /// </summary>
    public enum FlangeKind
    {

    }
}
