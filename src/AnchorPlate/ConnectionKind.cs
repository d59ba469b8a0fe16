namespace AnchorPlate
{
    /// <summary>What a parameter of the plate's connection describes: the plate or an operation it bears on.</summary>
    public enum ConnectionKind
    {
        Plate,
        Operation
    }
}
