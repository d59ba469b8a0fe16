using System;
using TFlex.Model.Model3D.Geometry;

namespace App.Config
{
  public static partial class VectorMath
  {
    public static double Dot(BaseDirection first, BaseDirection second)
    {
      return first.X * second.X + first.Y * second.Y + first.Z * second.Z;
    }

    public static Direction Scale(Direction direction, double factor)
    {
      Direction scaled = new Direction((BaseDirection) direction);
      scaled.X *= factor;
      scaled.Y *= factor;
      scaled.Z *= factor;
      return scaled;
    }

    public static double Length(Direction direction)
    {
      return Math.Sqrt(direction.X * direction.X + direction.Y * direction.Y + direction.Z * direction.Z);
    }

    public static double AngleBetween(BaseDirection first, BaseDirection second)
    {
      double dot = VectorMath.Dot((BaseDirection) new Direction(first), (BaseDirection) new Direction(second));
      double length1 = VectorMath.Length(new Direction(first));
      double length2 = VectorMath.Length(new Direction(second));
      // Taking the absolute dot product folds the result into 0 to 90 degrees, so opposite
      // directions give 0 rather than 180.
      if (dot < 0.0)
        dot *= -1.0;
      // Clamping guards Acos against rounding that pushes the ratio just past 1, which would
      // return NaN. Zero-length input still gives NaN through division by zero.
      double d = dot / (length1 * length2);
      if (d > 1.0)
        d = 1.0;
      else if (d < -1.0)
        d = -1.0;
      return Math.Acos(d) * 180.0 / Math.PI;
    }

    /// <summary>
    /// Without the signed flag this matches the other overload and returns the acute angle between
    /// lines.
    /// </summary>
    public static double AngleBetween(Direction first, Direction second, bool signed)
    {
      double d = VectorMath.Dot((BaseDirection) first, (BaseDirection) second);
      double length1 = VectorMath.Length(first);
      double length2 = VectorMath.Length(second);
      if (d < 0.0)
        d *= -1.0;
      double cosine = d / (length1 * length2);
      if (cosine > 1.0)
        cosine = 1.0;
      else if (cosine < -1.0)
        cosine = -1.0;
      double angle = Math.Acos(cosine) * 180.0 / Math.PI;
      // The folded angle is mirrored for obtuse pairs, so with signed set the range becomes 0 to
      // 180. For an angle of 120 degrees the fold gives 60, and the mirror restores 120.
      if (signed && VectorMath.Dot((BaseDirection) first, (BaseDirection) second) < 0.0)
        angle = 180.0 - angle;
      return angle;
    }
  }
}
