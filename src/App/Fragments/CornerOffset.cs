namespace App.Fragments
{
    /// <summary>
    /// How a handrail meets the next one at a corner: not at all (Nothing), straight on (Straight: a sharp cut or a
    /// vertex corner) or cut on the diagonal (Diagonal: a symmetric corner), with the length the ends are moved by (GetOffset()).
    /// IsJoined() tells whether the ends are joined (any kind but Nothing).
    /// </summary>
    public class CornerOffset
    {
        public enum JoinKind
        {
            Nothing,
            Straight,
            Diagonal,
        }

        private readonly JoinKind kind;
        private readonly double offset;

        public CornerOffset(JoinKind kind, double offset)
        {
            this.kind = kind;
            this.offset = offset;
        }

        public double GetOffset() => offset;

        public bool IsJoined() => kind != JoinKind.Nothing;
    }
}
