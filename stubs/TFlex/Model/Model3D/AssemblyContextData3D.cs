// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>The context of editing a fragment inside its assembly.</summary>
    public class AssemblyContextData3D : AssemblyContextData
    {
        public Document FragmentDocument { get; set; }

        public AffineTransformation FragmentTransformation { get; set; } = new AffineTransformation();
    }
}
