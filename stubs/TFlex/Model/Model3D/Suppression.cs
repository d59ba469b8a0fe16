// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>Whether an operation is suppressed.</summary>
    public class Suppression
    {
        public Suppression(bool suppressed)
        {
            Suppressed = suppressed;
        }

        public bool Suppressed { get; }

        public bool Suppress => Suppressed;
    
        /// <summary>Suppression driven by a variable: suppressed while the variable's value is not 0.</summary>
        public Suppression(TFlex.Model.Variable variable)
        {
            Variable = variable;
            Suppressed = variable != null && variable.RealValue != 0.0;
        }

        /// <summary>The variable the suppression follows; null for a fixed one.</summary>
        public TFlex.Model.Variable Variable { get; }
}
}
