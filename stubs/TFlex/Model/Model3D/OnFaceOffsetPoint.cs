// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>A point at an offset from a face.</summary>
    public class OnFaceOffsetPoint : Node3D
    {
        /// <summary>The face the point is offset from.</summary>
        public Geometry.ModelFace Face { get; set; }
    }
}
