using TFlex.Model.Model3D.Geometry;

namespace App.Config
{
    /// <summary>
    /// Small vector helpers of the profile geometry (used by ArcEdge, LineEdge and SweepGuide).
    /// </summary>
    public static class DirectionUtil
    {
        /// <summary>The unit direction of the vector.</summary>
        public static Direction Normalize(BaseDirection direction)
        {
            return new Direction(direction).NormalizedVector();
        }

        /// <summary>The distance between the two points.</summary>
        public static double Distance(BasePoint3D first, BasePoint3D second)
        {
            return first.Distance(second);
        }
    }
}
