using TFlex.Model;

namespace AnchorPlate
{
    /// <summary>One parameter of the plate's connection the settings dialog gets: what it is and its value.</summary>
    public class ConnectionParameter
    {
        public ConnectionKind Kind { get; set; }

        public Parameter Value { get; set; }
    }
}
