// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>The geometry of an edge.</summary>
    public class EdgeGeometry
    {
        public ModelCurve Curve { get; set; }

        /// <summary>The edge's wire (its curve).</summary>
        public ModelCurve Wire => Curve;

        /// <summary>The direction of a straight edge; null for a curve.</summary>
        public ModelDirection LineDirection { get; set; }

        /// <summary>The centre point of a circle or ellipse edge.</summary>
        public BasePoint3D CurvePoint { get; set; }

        /// <summary>The direction of a straight edge (its line direction); null for a curve.</summary>
        public Direction Direction { get => LineDirection; set => LineDirection = value as ModelDirection ?? (value == null ? null : new ModelDirection(value)); }

        public Axis Axis { get; set; }

        public ModelPoint3D MiddlePoint { get; set; }

        public ModelDirection PlaneDirection { get; set; }
    }
}
