/*
 * Represents an angular interval in radians with an optional wrap-around mode that pushes End past
 * Start by whole turns. Contains tests membership either directly, with a RouteTolerance.Tolerance
 * margin at both ends, or, when wrapping, against a copy normalized by NormalizeRange.
 */
namespace Geometry
{
    public class AngleRange
    {
        private const double FullTurn = 2 * System.Math.PI;

        private double _start;
        private double _end;
        private bool _wrapsAround;

        public double Start { get => _start; set => _start = value; }
        public double End { get => _end; set => _end = value; }

        /// <summary>
        /// Setting true immediately adds full turns to End until it is no less than Start; setting
        /// false does not undo that shift.
        /// </summary>
        public bool WrapsAround
        {
            get => _wrapsAround;
            set
            {
                _wrapsAround = value;
                if (_wrapsAround)
                {
                    UnwrapEnd();
                }
            }
        }

        public double Middle => GetMiddle();

        public AngleRange(double start, double end)
        {
            Start = start;
            End = end;
        }

        private void UnwrapEnd()
        {
            while (Start > End)
            {
                End = End + FullTurn;
            }
        }

        private double GetMiddle()
        {
            return Start + (End - Start) / 2;
        }

        /// <summary>
        /// Returns a new wrapping range: an end below the start gains one turn, then both values
        /// shift down together until the start is below 2π. Example: 7.0 to 1.0 becomes 7.0 to
        /// 7.28, then about 0.72 to 1.0.
        /// </summary>
        public static AngleRange NormalizeRange(AngleRange range)
        {
            double start = range.Start;
            double end = range.End;

            if (end < start)
            {
                end += FullTurn;
            }

            while (start >= FullTurn)
            {
                start -= FullTurn;
                end -= FullTurn;
            }

            AngleRange normalized = new AngleRange(start, end);
            normalized.WrapsAround = true;
            return normalized;
        }

        public bool Contains(double param)
        {
            if (WrapsAround)
            {
                return ContainsWrapped(param);
            }

            double startDist = System.Math.Abs(Start - param);
            double endDist = System.Math.Abs(End - param);

            return (Start < param || startDist <= RouteTolerance.Tolerance) &&
                (param < End || endDist <= RouteTolerance.Tolerance);
        }

        /// <summary>
        /// When the normalized range crosses 2π, the part past 2π is tested as its remainder from
        /// 0. Example: 3π/2 to π/2 becomes 3π/2 to 5π/2, so 0.1 is inside. No tolerance margin is
        /// applied here.
        /// </summary>
        private bool ContainsWrapped(double param)
        {
            AngleRange normalized = NormalizeRange(this);

            if (normalized.Start < FullTurn && normalized.End > FullTurn)
            {
                return normalized.Start <= param && param <= FullTurn ||
                    0 <= param && normalized.End - FullTurn >= param;
            }

            if (normalized.Start <= normalized.End)
            {
                return param >= normalized.Start && param <= normalized.End;
            }
            else
            {
                return param >= normalized.End && param <= normalized.Start;
            }
        }
    }
}
