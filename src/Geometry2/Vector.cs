/*
 * Stores a list of doubles and treats it as a vector for the model's points and directions, which
 * convert in with a trailing 1 and back out as their first three components. The operators, Clone
 * and Resize each build a new vector and leave their operands unchanged. Normalize and the indexer
 * setter change a vector in place. Sizes are not enforced, so each operator has its own rule when
 * counts differ.
 */
using System;
using System.Collections.Generic;
using ac;
using TFlex.Model.Model3D.Geometry;

namespace Geometry2
{
    /// <summary>
    /// Variable-length vector. Points and directions convert to four components with a trailing 1;
    /// Length, Normalize and the dot product ignore the last component.
    /// </summary>
    public class Vector
    {
        /// <summary>
        /// The count is fixed by the constructors. The indexer only reads or writes existing slots,
        /// and Resize returns a new vector.
        /// </summary>
        private List<double> values = new List<double>();

        public int Count
        {
            get
            {
                return values.Count;
            }
        }

        /// <summary>
        /// The last component is skipped; for (3, 4, 0, 1) the length is 5.
        /// </summary>
        public double Length
        {
            get
            {
                double sum = 0.0;
                // Stops one short of Count, so a vector of length 1 or less gives 0.
                for (int i = 0; i < values.Count - 1; i++)
                {
                    sum += values[i] * values[i];
                }
                return Math.Sqrt(sum);
            }
        }

        public double this[int index]
        {
            get
            {
                return values[index];
            }
            set
            {
                values[index] = value;
            }
        }

        public static Vector UnitX
        {
            get
            {
                // Unit vectors have three components and no trailing 1, so Length and the dot
                // product look only at their first two.
                Vector vector = new Vector(3);
                vector[0] = 1.0;
                vector[1] = 0.0;
                vector[2] = 0.0;
                return vector;
            }
        }

        public static Vector UnitY
        {
            get
            {
                Vector vector = new Vector(3);
                vector[0] = 0.0;
                vector[1] = 1.0;
                vector[2] = 0.0;
                return vector;
            }
        }

        public static Vector UnitZ
        {
            get
            {
                Vector vector = new Vector(3);
                vector[0] = 0.0;
                vector[1] = 0.0;
                vector[2] = 1.0;
                return vector;
            }
        }

        /// <summary>
        /// Fills the list with zeros, so the unit vectors and the operators can write by index
        /// straight away.
        /// </summary>
        public Vector(int size)
        {
            for (int i = 0; i < size; i++)
            {
                values.Add(0.0);
            }
        }

        /// <summary>
        /// Copies the array, so later changes to the caller's array do not reach this vector.
        /// </summary>
        public Vector(params double[] p)
        {
            values = new List<double>();
            for (int i = 0; i < p.Length; i++)
            {
                values.Add(p[i]);
            }
        }

        /// <summary>
        /// Copies the shared components; any new entries beyond Count stay 0.
        /// </summary>
        public Vector Resize(int size)
        {
            Vector vector = new Vector(size);
            // Stops at the shorter of the two sizes. Shrinking (1, 2, 3, 1) to 3 gives (1, 2, 3).
            for (int i = 0; i < size && i < values.Count; i++)
            {
                vector.values[i] = values[i];
            }
            return vector;
        }

        /// <summary>
        /// Returns null when the sizes differ.
        /// </summary>
        public static Vector operator +(Vector left, Vector right)
        {
            Vector vector = null;
            // Callers must check for null before using the sum.
            if (left.Count == right.Count)
            {
                vector = new Vector(left.Count);
                for (int i = 0; i < left.Count; i++)
                {
                    vector.values[i] = left.values[i] + right.values[i];
                }
            }
            return vector;
        }

        /// <summary>
        /// Builds a two-column matrix with left in column 0 and right in column 1, one row per
        /// component.
        /// </summary>
        public static Matrix operator &(Vector left, Vector right)
        {
            // Column i of the result is reached through SetValue(i, column, value). The right
            // vector must have at least left's count, or the List indexer throws.
            Matrix matrix = new Matrix(2, left.Count);
            for (int i = 0; i < left.Count; i++)
            {
                matrix.SetValue(i, 0, left[i]);
                matrix.SetValue(i, 1, right[i]);
            }
            return matrix;
        }

        /// <summary>
        /// Mismatched sizes are tolerated: the result has left's size, and any entries beyond
        /// right's size stay 0.
        /// </summary>
        public static Vector operator -(Vector left, Vector right)
        {
            Vector vector = new Vector(left.Count);
            // For example, (5, 5, 5) minus (1, 2) gives (4, 3, 0).
            for (int i = 0; i < left.Count && i < right.Count; i++)
            {
                vector[i] = left[i] - right[i];
            }
            return vector;
        }

        public static Vector operator *(Vector vector, double factor)
        {
            // Scales every component, including a trailing 1: the point (1, 2, 3, 1) times 2 gives
            // (2, 4, 6, 2).
            Vector result = new Vector(vector.Count);
            for (int i = 0; i < vector.Count; i++)
            {
                result[i] = vector[i] * factor;
            }
            return result;
        }

        /// <summary>
        /// Compares counts and sums every component except the last. It
        /// returns NaN when the counts differ.
        /// </summary>
        public static double operator *(Vector left, Vector right)
        {
            if (left.Count == right.Count)
            {
                double sum = 0.0;
                // For example, (1, 2, 3, 1) times (4, 5, 6, 1) gives 4 + 10 + 18 = 32, and the
                // trailing 1s are ignored.
                for (int i = 0; i < left.Count - 1; i++)
                {
                    sum += left[i] * right[i];
                }
                return sum;
            }
            return double.NaN;
        }

        public Vector Clone()
        {
            // The clone has its own list, so changing it leaves this vector unchanged.
            Vector vector = new Vector(values.Count);
            for (int i = 0; i < values.Count; i++)
            {
                vector[i] = this[i];
            }
            return vector;
        }

        /// <summary>
        /// Divides every component except the last, so the homogeneous 1 survives.
        /// </summary>
        public void Normalize()
        {
            // The length is read once before the loop, so every component is divided by the same
            // value. A zero length turns every component except the last into NaN.
            double length = Length;
            for (int i = 0; i < values.Count; i++)
            {
                if (i != values.Count - 1)
                {
                    values[i] /= length;
                }
            }
        }

        public override string ToString()
        {
            // Puts a Formatter string before the first value and one after the last, and another
            // Formatter string between each pair of values. The numbers use the current culture's
            // default double format.
            string text = Formatter.l();
            for (int i = 0; i < values.Count; i++)
            {
                if (i > 0)
                {
                    text += Formatter.M();
                }
                text += values[i];
            }
            return text + Formatter.n();
        }

        public static implicit operator Vector(BasePoint3D point)
        {
            return new Vector(point.X, point.Y, point.Z, 1.0);
        }

        public static implicit operator Point3D(Vector vector)
        {
            // Reads only indices 0 to 2, so a trailing 1 is dropped. A vector with fewer than
            // three components throws.
            return new Point3D(vector[0], vector[1], vector[2]);
        }

        public static implicit operator Vector(BaseDirection direction)
        {
            // A direction also gets the trailing 1, so its Length and dot product use only x, y
            // and z.
            return new Vector(direction.X, direction.Y, direction.Z, 1.0);
        }

        public static implicit operator Direction(Vector vector)
        {
            return new Direction(vector[0], vector[1], vector[2]);
        }
    }
}
