namespace AnchorPlate
{
    /// <summary>What a parameter of the plate's connection describes: the plate or an operation it bears on. Written for the build from its callers.</summary>
    public enum ConnectionKind
    {
        Plate,
        Operation
    }
}
