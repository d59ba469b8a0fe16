// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>A local coordinate system; this one is the model's own, at the origin with the global axes.</summary>
    public class LCS : ModelObject
    {
        public LCS(Document document) : base(document)
        {
        }

        public virtual LCSGeometry Geometry => new LCSGeometry(new ModelPoint3D(0, 0, 0), new Direction(1, 0, 0), new Direction(0, 1, 0));
    }
}
