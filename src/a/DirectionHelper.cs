using TFlex.Model.Model3D.Geometry;

namespace a
{
    /// <summary>A unit direction along the given one.</summary>
    public static class DirectionHelper
    {
        public static Direction Normalize(BaseDirection direction) => new Direction(direction.X, direction.Y, direction.Z).NormalizedVector();
    }
}
