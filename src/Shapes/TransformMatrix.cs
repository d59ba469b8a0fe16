/*
 * Fills a four-by-four matrix with a rotation about an axis through a point. It builds a matrix
 * from the negated origin and its inverse, and multiplies them around an axis rotation.
 */
namespace Shapes
{
    using Geometry2;
    public class TransformMatrix : Matrix
    {
        private Vector axis;
        private Vector origin;
        private double angle;

        public TransformMatrix(Vector origin, Vector axis, double angle) : base(4, 4)
        {
            this.axis = axis.Clone();
            this.origin = origin.Clone();
            this.angle = angle;
            this.Compute();
        }

        private void Compute()
        {
            var translation = new Matrix4x42(new Vector(new double[3]) - origin);
            Matrix inverse = translation.Clone().Inverse();
            var rotation = new Core.AxisRotationMatrix(axis, angle);
            // Inverse returns null on a NaN or zero determinant. In that case the cells keep the
            // identity set by the base constructor.
            if (inverse == null)
                return;
            // Products apply right to left on a column vector: the negated-origin matrix acts
            // first, then the rotation, then the inverse.
            var result = (inverse * rotation) * translation;
            for (var row = 0; row <= 3; row++)
            {
                for (var column = 0; column <= 3; column++)
                    SetValue(row, column, result.GetValue(row, column));
            }
        }
    }
}
