/*
 * Builds a square matrix from a vector. The base constructor starts with ones on the diagonal and
 * zeros elsewhere, and Fill then writes each vector entry over its diagonal cell.
 */
namespace Shapes
{
    using Geometry2;

    public class DiagonalMatrix : Matrix
    {
        private Vector diagonal;

        public DiagonalMatrix(Vector diagonal) : base(diagonal.Count, diagonal.Count)
        {
            this.diagonal = diagonal;
            this.Fill();
        }

        private void Fill()
        {
            for (var row = 0; row <= ColumnCount() - 1; row++)
            {
                for (var column = 0; column <= base.RowCount() - 1; column++)
                {
                    if (row == column && diagonal.Count > row)
                        SetValue(row, column, diagonal[row]);
                }
            }
        }
    }
}
