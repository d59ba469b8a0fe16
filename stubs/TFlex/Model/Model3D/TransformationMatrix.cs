// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>A transformation of directions: its 3 x 3 part (the identity unless given).</summary>
    public class TransformationMatrix
    {
        private readonly double[,] m = { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } };

        public static Direction operator *(Direction d, TransformationMatrix t) => new Direction(
            t.m[0, 0] * d.X + t.m[0, 1] * d.Y + t.m[0, 2] * d.Z,
            t.m[1, 0] * d.X + t.m[1, 1] * d.Y + t.m[1, 2] * d.Z,
            t.m[2, 0] * d.X + t.m[2, 1] * d.Y + t.m[2, 2] * d.Z);
    }
}
