using TFlex.Model.Model3D.Geometry;

namespace App.Extrusion
{
    /// <summary>Direction helpers of the bends (049's BendOperation sets up its first frame with them).</summary>
    public static class Vectors
    {
        public static Direction Normalize(BaseDirection direction) => direction.NormalizedVector();

        /// <summary>The part of the direction square to the run, made unit; null when it lies along the run.</summary>
        public static Direction Perpendicular(BaseDirection run, BaseDirection direction)
        {
            Direction unit = run.NormalizedVector();
            Direction across = new Direction(direction) - unit * unit.DotProduct(direction);
            return across.Length < 1e-9 ? null : across.NormalizedVector();
        }
    }
}
