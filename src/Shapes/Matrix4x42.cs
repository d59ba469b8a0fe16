/*
 * Builds a 4×4 translation matrix: the identity with the three offset components at positions
 * (0,3), (1,3) and (2,3). The constructor accepts a 3- or 4-component offset. Any other count
 * leaves the matrix as the base constructor made it and the translation unset.
 */
using Geometry2;

namespace Shapes
{
    public class Matrix4x42 : Matrix
    {
        private Vector translation;

        public Vector Translation
        {
            get
            {
                return translation;
            }
            set
            {
                // Only the first three components are kept, so the 1.0 added in the constructor,
                // or a given fourth component, is dropped.
                translation = new Vector(3);
                translation[0] = value[0];
                translation[1] = value[1];
                translation[2] = value[2];
            }
        }

        public Matrix4x42(Vector offset)
            : base(4, 4)
        {
            if (offset.Count == 3)
            {
                Vector vector = new Vector(4);
                vector[0] = offset[0];
                vector[1] = offset[1];
                vector[2] = offset[2];
                vector[3] = 1.0;
                Translation = vector;
                // BuildMatrix reads translation, so it must follow the assignment.
                BuildMatrix();
            }
            else if (offset.Count == 4)
            {
                Translation = offset;
                BuildMatrix();
            }
        }

        private void BuildMatrix()
        {
            for (int i = 0; i < base.RowCount(); i++)
            {
                for (int j = 0; j < base.ColumnCount(); j++)
                {
                    SetValue(j, i, 0.0);
                }
            }
            SetValue(0, 0, 1.0);
            SetValue(1, 1, 1.0);
            SetValue(2, 2, 1.0);
            SetValue(3, 3, 1.0);
            SetValue(0, 3, translation[0]);
            SetValue(1, 3, translation[1]);
            SetValue(2, 3, translation[2]);
        }
    }
}
