// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>A picture placed on a workplane of the model.</summary>
    public class Picture3D : Object3D
    {
        public Workplane Workplane { get; set; }
    }
}
