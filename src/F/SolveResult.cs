namespace F
{
    /// <summary>
    /// Which end of a rod meets a face or plane (IsAtEnd(): true for its end, false for its start), and the
    /// gap left to it.
    /// </summary>
    public class SolveResult
    {
        private readonly bool atEnd;

        public SolveResult(bool atEnd, double gap)
        {
            this.atEnd = atEnd;
            Gap = gap;
        }

        public bool IsAtEnd() => atEnd;

        public double Gap { get; }
    }
}
