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
    }
}
