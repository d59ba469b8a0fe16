using TFlex.Model.Model3D.Geometry;

namespace App.Extrusion
{
    /// <summary>
    /// How two neighbouring segments of a bend meet at their joint (049's
    /// BendOperation trims them by these planes): the bisecting plane (a miter), the planes square to each one's run
    /// (a butt joint) and those planes moved half the section's width on (a lap joint).
    /// </summary>
    public class SegmentIntersection
    {
        private readonly Point3D joint;
        private readonly Direction currentRun;
        private readonly Direction previousRun;
        private readonly double halfWidth;

        public SegmentIntersection(EdgeSegment current, EdgeSegment previous)
        {
            joint = current.GetEnd(false);
            currentRun = current.GetTangent(false);
            previousRun = previous.GetTangent(true);
            halfWidth = System.Math.Max(current.GetHalfWidth(), previous.GetHalfWidth());
        }

        /// <summary>The plane through the joint halfway between the two runs.</summary>
        public BasePlane GetBisector()
        {
            Direction normal = currentRun + previousRun;
            if (normal.Length < 1e-12)
                normal = new Direction(currentRun);
            return Square(joint, normal.NormalizedVector());
        }

        public BasePlane GetFirstInner() => Square(joint, currentRun);

        public BasePlane GetSecondInner() => Square(joint, previousRun);

        public BasePlane GetFirstOuter() => Square(joint + currentRun * halfWidth, currentRun);

        public BasePlane GetSecondOuter() => Square(joint - previousRun * halfWidth, previousRun);

        private static BasePlane Square(BasePoint3D point, Direction normal)
        {
            Direction x = normal.MakeOrtho();
            return new Plane(point, normal, x);
        }
    }
}
