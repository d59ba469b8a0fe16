using TFlex.Model.Model3D.Geometry;

namespace b
{
    /// <summary>
    /// A direction as an operand of 032's matrix arithmetic (049's
    /// ProfileExtrusionOperation turns a direction by a rotation as (DirectionOperand)direction * (ScalarOperand)rotation).
    /// </summary>
    public class DirectionOperand
    {
        private readonly Geometry2.Vector vector;

        private DirectionOperand(Geometry2.Vector vector)
        {
            this.vector = vector;
        }

        public static explicit operator DirectionOperand(BaseDirection direction) => new DirectionOperand(direction);

        public static implicit operator Geometry2.Vector(DirectionOperand operand) => operand.vector;

        public static explicit operator Direction(DirectionOperand operand) => operand.vector;

        /// <summary>The direction turned by the matrix.</summary>
        public static DirectionOperand operator *(DirectionOperand direction, ScalarOperand matrix) => new DirectionOperand((Geometry2.Matrix)matrix * direction.vector);
    }
}
