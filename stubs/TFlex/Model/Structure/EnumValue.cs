// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Structure
{
    /// <summary>A choice of an enumeration parameter of a structure element.</summary>
    public class EnumValue
    {
        public EnumValue(string name)
        {
            AsString = name;
        }

        public string AsString { get; }
    }
}
