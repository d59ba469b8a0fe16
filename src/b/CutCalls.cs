namespace b
{
    /// <summary>The method form in which PagesFrame reads a cut's and a laid piece's values.</summary>
    public static class CutCalls
    {
        public static double Position(this CutAngle angle) => angle.Position;

        public static double Angle(this CutAngle angle) => angle.Angle;

        /// <summary>
        /// For a position cut the names differ from the fields: Position is Offset, Angle is
        /// StartAngle, Width is Length, Rotation is FlangeAngle.
        /// </summary>
        public static double Position(this CutPosition position) => position.Offset;

        public static CutSide Side(this CutPosition position) => position.Side;

        public static double Angle(this CutPosition position) => position.StartAngle;

        public static double Width(this CutPosition position) => position.Length;

        public static double Depth(this CutPosition position) => position.Depth;

        public static double Rotation(this CutPosition position) => position.FlangeAngle;
    }
}
