// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model3D.Geometry
{
    public class AffineTransformation
    {
        // Rows of a 3x4 matrix: global = M * local + T.
        private readonly double[,] m = new double[3, 4];

        public static AffineTransformation MoveToLCS(BasePoint3D origin, BaseDirection directionZ, BaseDirection directionX)
        {
            Direction z = directionZ.NormalizedVector();
            Direction x = directionX.NormalizedVector();
            Direction y = z.CrossProduct(x);
            var t = new AffineTransformation();
            double[][] columns = { new[] { x.X, x.Y, x.Z }, new[] { y.X, y.Y, y.Z }, new[] { z.X, z.Y, z.Z }, new[] { origin.X, origin.Y, origin.Z } };
            for (int c = 0; c < 4; c++)
                for (int r = 0; r < 3; r++)
                    t.m[r, c] = columns[c][r];
            return t;
        }

        public AffineTransformation Inverse()
        {
            // The rotation part is orthonormal, so its inverse is its transpose.
            var t = new AffineTransformation();
            for (int r = 0; r < 3; r++)
                for (int c = 0; c < 3; c++)
                    t.m[r, c] = m[c, r];
            for (int r = 0; r < 3; r++)
                t.m[r, 3] = -(t.m[r, 0] * m[0, 3] + t.m[r, 1] * m[1, 3] + t.m[r, 2] * m[2, 3]);
            return t;
        }

        public static AffineTransformation operator *(AffineTransformation a, AffineTransformation b)
        {
            var t = new AffineTransformation();
            for (int r = 0; r < 3; r++)
            {
                for (int c = 0; c < 4; c++)
                {
                    double sum = c == 3 ? a.m[r, 3] : 0.0;
                    for (int k = 0; k < 3; k++)
                        sum += a.m[r, k] * b.m[k, c];
                    t.m[r, c] = sum;
                }
            }
            return t;
        }

        public Point3D Apply(BasePoint3D p)
        {
            return new Point3D(m[0, 0] * p.X + m[0, 1] * p.Y + m[0, 2] * p.Z + m[0, 3], m[1, 0] * p.X + m[1, 1] * p.Y + m[1, 2] * p.Z + m[1, 3], m[2, 0] * p.X + m[2, 1] * p.Y + m[2, 2] * p.Z + m[2, 3]);
        }
    }
}
