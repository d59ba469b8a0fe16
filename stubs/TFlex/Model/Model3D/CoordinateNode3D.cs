// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>A 3D node given by its coordinates in the document's units; its point is in the model's (metres).</summary>
    public class CoordinateNode3D : Node3D
    {
        public CoordinateNode3D(Document document) : base(document)
        {
        }

        public Parameter X { get; set; } = new Parameter(0.0);

        public Parameter Y { get; set; } = new Parameter(0.0);

        public Parameter Z { get; set; } = new Parameter(0.0);

        public override void Regenerate(bool updateOnly)
        {
            double scale = new UnitConverter(Document).Scale;
            Geometry.Point = new BasePoint3D(X.Value * scale, Y.Value * scale, Z.Value * scale);
        }
    }
}
