using App.Config;

namespace App.Model.Processing
{
    using Direction = TFlex.Model.Model3D.Geometry.Direction;
    using BaseDirection = TFlex.Model.Model3D.Geometry.BaseDirection;

    public static class VectorExtensions
    {
        /// <summary>
        /// Returns the angle from VectorMath.AngleBetween (signed: 0–180 degrees). When positive is set and a normal is given, the
        /// result is mapped to a full turn around that normal, using the aux axis normal×a as the
        /// 90° direction.
        /// </summary>
        public static double AngleBetween(this BaseDirection a, BaseDirection b, BaseDirection planeNormal = null, bool positive = false)
        {
            double result = VectorMath.AngleBetween(new Direction(a), new Direction(b), true);

            if (positive && planeNormal != null)
            {
                var auxAxis = (planeNormal.CrossProduct(a)).NormalizedVector();

                // These cos and sin values are sign tests only. Just their signs pick the
                // quadrant.
                double cos = a * b;
                double sin = auxAxis * b;

                if (!(cos >= 0 && sin >= 0))
                {
                    if (cos >= 0 && sin < 0)
                    {
                        // If Angle returns 30 with the sign below zero, the result is 330.
                        result = 360 - result;
                    }
                    else if (cos < 0 && sin < 0)
                    {
                        result = 360 - result;
                    }
                }
            }

            return result;
        }

        public static double DotProduct(this BaseDirection a, BaseDirection b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }

        public static BaseDirection ScaleDirection(this BaseDirection a, double q)
        {
            if (a == null)
            {
                return null;
            }

            return new Direction(a.X * q, a.Y * q, a.Z * q);
        }
    }
}
