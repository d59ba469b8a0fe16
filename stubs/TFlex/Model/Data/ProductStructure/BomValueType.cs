// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Data.ProductStructure
{
    /// <summary>The kind of value a column of a product structure's scheme holds.</summary>
    public enum BomValueType
    {
        None,
        Auto,
        /// <summary>A column of text (the value 2, as the callers' raw casts have it).</summary>
        Text = 2,
        Float,
        /// <summary>A column of whole numbers (the value 4, as the callers' raw casts have it).</summary>
        Int,
        /// <summary>The same kind of column as Text, under the name another version of the callers uses.</summary>
        String = Text,
        /// <summary>The same kind of column as Int, under the name another version of the callers uses.</summary>
        Integer = Int,
    }
}
