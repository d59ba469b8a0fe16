namespace Dstv
{
    /// <summary>The kind of a sheet part for the export: none, a flat plate or a bent plate.</summary>
    public enum GeometryKind
    {
        None,
        Plate,
        BentPlate,
    }
}
