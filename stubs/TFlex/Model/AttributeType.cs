// Stand-in of the CAD host's API (see README).

namespace TFlex.Model
{
    /// <summary>The kinds of value an attribute holds.</summary>
    public enum AttributeType
    {
        Int,
        Real,
        Text
    }
}
