using App.Parameters;
using TFlex.Model;

namespace App.Geometry
{
    /// <summary>
    /// What a placed fragment is made from: its parameter set (written into the fragment's
    /// variables), its role, what happens to its connector part, and whether it is bound to faces.
    /// </summary>
    public class FragmentDefinition
    {
        public ParameterSet Parameters { get; set; } = new ParameterSet();

        public FragmentRole Role { get; set; }

        public ConnectorMode ConnectorMode { get; set; }

        public bool IsPlacementEnabled { get; set; }

        public int Variant { get; set; }

        public ParameterSet.ProfileKind Profile => Parameters.Profile;

        public Parameter Thickness => Parameters.Thickness;

        /// <summary>
        /// A copy with its own parameter set, so changes to the copy leave this definition as it is.
        /// </summary>
        public FragmentDefinition Clone()
        {
            FragmentDefinition copy = (FragmentDefinition)MemberwiseClone();
            copy.Parameters = Parameters.Clone();
            return copy;
        }
    }
}
