namespace b
{
    /// <summary>
    /// A matrix as an operand of 032's matrix arithmetic (see DirectionOperand).
    /// </summary>
    public class ScalarOperand
    {
        private readonly Geometry2.Matrix matrix;

        private ScalarOperand(Geometry2.Matrix matrix)
        {
            this.matrix = matrix;
        }

        public static explicit operator ScalarOperand(Geometry2.Matrix matrix) => new ScalarOperand(matrix);

        public static explicit operator Geometry2.Matrix(ScalarOperand operand) => operand.matrix;
    }
}
