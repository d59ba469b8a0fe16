// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>A node on a wire at a parameter of it: its point is the wire's curve at the parameter.</summary>
    public class OnWirePoint : Node3D
    {
        public enum ReferenceType { WorldCoordinateSystem }

        public enum ParameterizationType { NormalizedParameter }

        public OnWirePoint(Document document) : base(document)
        {
        }

        public BaseCurve Path { get; set; }

        public ReferenceType Reference { get; set; }

        public ParameterizationType Parameterization { get; set; }

        public Parameter Param { get; set; } = new Parameter(0.0);

        public override void Regenerate(bool full)
        {
            Point3D point = Path?.Eval(Param.Value);
            if (point != null)
                Geometry.Point = new BasePoint3D(point.X, point.Y, point.Z);
        }
    }
}
