using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace D
{
    /// <summary>
    /// A right-handed frame: an origin and its X, Y, Z axes, Z and then Y made square to X by Orthonormalize, as 038's
    /// placement editor uses it: its origin (GetOrigin) and axes (GetAxisX, GetAxisY, GetAxisZ); a direction given in its axes
    /// (ToLocal); the move from this frame to another given in this frame's axes (GetMoveTo), and that move applied
    /// to this frame (ApplyMove), so that a beam tied to another follows its move.
    /// </summary>
    public class AxisSolver
    {
        private Point3D origin;
        private Direction axisX;
        private Direction axisY;
        private Direction axisZ;
        private readonly double tolerance = 1e-9;

        public AxisSolver(LCS lcs)
            : this(new Point3D(lcs.Geometry.Origin), new Direction(lcs.Geometry.DirectionX), new Direction(lcs.Geometry.DirectionY), 1e-9)
        {
        }

        public AxisSolver(Point3D origin, Direction axisX, Direction axisY, double tolerance)
        {
            this.origin = origin;
            this.axisX = axisX;
            this.axisY = axisY;
            this.tolerance = tolerance;
            Orthonormalize();
        }

        /// <summary>Makes the axes unit and square: Z = X x Y, then Y = Z x X.</summary>
        public void Orthonormalize()
        {
            axisX = axisX.NormalizedVector();
            Direction z = Cross(axisX, axisY);
            if (z.Length < tolerance)
                z = Cross(axisX, System.Math.Abs(axisX.Z) < 0.9 ? new Direction(0, 0, 1) : new Direction(0, 1, 0));
            axisZ = z.NormalizedVector();
            axisY = Cross(axisZ, axisX).NormalizedVector();
        }

        private static Direction Cross(BaseDirection a, BaseDirection b) => new Direction(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        public Point3D GetOrigin() => origin;

        public Direction GetAxisX() => axisX;

        public Direction GetAxisY() => axisY;

        public Direction GetAxisZ() => axisZ;

        /// <summary>The direction in this frame's axes.</summary>
        public Direction ToLocal(Direction direction) => new Direction(direction * axisX, direction * axisY, direction * axisZ);

        /// <summary>The world direction of one given in this frame's axes.</summary>
        private Direction World(BaseDirection local) => axisX * local.X + axisY * local.Y + axisZ * local.Z;

        /// <summary>The other frame given in this frame's axes: the move from this frame to it.</summary>
        public AxisSolver GetMoveTo(AxisSolver other)
        {
            Direction offset = ToLocal(other.origin - origin);
            return new AxisSolver(new Point3D(offset.X, offset.Y, offset.Z), ToLocal(other.axisX), ToLocal(other.axisY), tolerance);
        }

        /// <summary>This frame moved by a move given in its own axes.</summary>
        public AxisSolver ApplyMove(AxisSolver move)
        {
            Point3D moved = origin + World(new Direction(move.origin.X, move.origin.Y, move.origin.Z));
            return new AxisSolver(moved, World(move.axisX), World(move.axisY), tolerance);
        }
    }
}
