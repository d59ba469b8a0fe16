using TFlex.Model.Model3D.Geometry;

namespace App.Fragments
{
    /// <summary>
    /// Where a line crosses an edge's curve (the bend builder's span between two crossings): the curve, the point and the
    /// curve's parameter there. ComputeFrame(line direction, plane normal) works out the frame of the cut at the crossing:
    /// the first direction the cut plane's normal (across the curve, in the plane), the second its X axis (the curve's
    /// tangent; where the curve gives none, the direction across the line in the plane).
    /// </summary>
    public class CurveHit
    {
        private readonly BaseCurve curve;
        private readonly Point3D point;
        private readonly double parameter;
        private Direction first;
        private Direction second;

        public CurveHit(BaseCurve curve, Point3D point, double parameter)
        {
            this.curve = curve;
            this.point = point;
            this.parameter = parameter;
        }

        public Point3D GetPoint() => point;

        /// <summary>The curve's unit tangent at the crossing, or the direction across the line in the plane.</summary>
        public Direction GetTangent(BaseDirection line, BaseDirection normal)
        {
            Direction tangent = curve?.Tangent(parameter);
            if (tangent == null || tangent.Length < 1E-12)
                tangent = normal.CrossProduct(line);
            return tangent.NormalizedVector();
        }

        public void ComputeFrame(BaseDirection line, BaseDirection normal)
        {
            second = GetTangent(line, normal);
            first = second.CrossProduct(normal).NormalizedVector();
        }

        public Direction GetFirstDirection() => first;

        public Direction GetSecondDirection() => second;
    }
}
