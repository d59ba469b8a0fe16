// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Data.ProductStructure
{
    /// <summary>The kind of value a column of a product structure's scheme holds.</summary>
    public enum BomValueType
    {
        None,
        Auto,
        Int,
        Float,
        String,
    }
}
