using System;
// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>An affine transformation: a 3x3 matrix (rows) and a translation.</summary>
    public class AffineTransformation
    {
        // Rows of a 3x4 matrix: global = M * local + T.
        private readonly double[,] m = new double[3, 4];
        private readonly double[] t;

        public AffineTransformation() : this(new double[,] { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } }, new double[3])
        {
        }

        public AffineTransformation(double[,] matrix, double[] translation)
        {
            m = matrix;
            t = translation;
        }

        public AffineTransformation Inverse()
        {
            double det = m[0, 0] * (m[1, 1] * m[2, 2] - m[1, 2] * m[2, 1]) - m[0, 1] * (m[1, 0] * m[2, 2] - m[1, 2] * m[2, 0]) + m[0, 2] * (m[1, 0] * m[2, 1] - m[1, 1] * m[2, 0]);
            var inv = new double[3, 3];
            for (int r = 0; r < 3; r++)
                for (int c = 0; c < 3; c++)
                {
                    int r1 = (c + 1) % 3, r2 = (c + 2) % 3, c1 = (r + 1) % 3, c2 = (r + 2) % 3;
                    inv[r, c] = (m[r1, c1] * m[r2, c2] - m[r1, c2] * m[r2, c1]) / det;
                }
            var it = new double[3];
            for (int r = 0; r < 3; r++)
                it[r] = -(inv[r, 0] * t[0] + inv[r, 1] * t[1] + inv[r, 2] * t[2]);
            return new AffineTransformation(inv, it);
        }

        internal BaseDirection Apply(BaseDirection d) => new BaseDirection(
            m[0, 0] * d.X + m[0, 1] * d.Y + m[0, 2] * d.Z,
            m[1, 0] * d.X + m[1, 1] * d.Y + m[1, 2] * d.Z,
            m[2, 0] * d.X + m[2, 1] * d.Y + m[2, 2] * d.Z);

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
