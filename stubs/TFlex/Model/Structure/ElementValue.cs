// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Structure
{
    /// <summary>The value of a parameter of a structure element.</summary>
    public class ElementValue
    {
        public ElementValue(object value)
        {
            AsObject = value;
        }

        public object AsObject { get; }

        /// <summary>The value read as a choice of an enumeration.</summary>
        public EnumValue AsEnumValue => new EnumValue(AsObject?.ToString());
    }
}
