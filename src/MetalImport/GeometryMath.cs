using System;
using TFlex.Model.Model3D.Geometry;

namespace MetalImport
{
    /// <summary>
    /// Angle between two directions: 0 for the same direction, π (180) for opposite ones. The angle is signed by the turn
    /// about the global Z axis: negative when first × second points down.
    /// </summary>
    internal static class GeometryMath
    {
        public static double GetAngleRadians(Direction first, Direction second)
        {
            Direction cross = first.CrossProduct(second);
            double sine = Math.Sqrt(cross.X * cross.X + cross.Y * cross.Y + cross.Z * cross.Z);
            double cosine = first.X * second.X + first.Y * second.Y + first.Z * second.Z;
            double angle = Math.Atan2(sine, cosine);
            return cross.Z < 0 ? -angle : angle;
        }

        public static double GetAngleDegrees(Direction first, Direction second) => Geometry.AngleExtensions.ToDegrees(GetAngleRadians(first, second));
    }
}
