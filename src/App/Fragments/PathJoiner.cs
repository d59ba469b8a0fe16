/*
 * Holds a chain of curve segments with its direction, two line ends, a closed flag, a frame
 * parameter and a tolerance. Join extends this chain by another's segments when the two chains
 * meet.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Fragments
{
    public class PathJoiner
    {
        public List<I.CurveSegment> Segments { get; set; }
        public BaseDirection Direction { get; set; }
        public LineEnd Start { get; set; }
        public LineEnd End { get; set; }
        public bool IsClosed { get; set; }
        public J.ParameterValue Frame { get; set; }
        public double Tolerance { get; set; }

        public PathJoiner(List<I.CurveSegment> edges, BaseDirection superElementDirection, LineEnd start, LineEnd mcsdCoords, bool isSplitted, J.ParameterValue priezty, double lengthCur)
        {
            Segments = edges;
            Direction = superElementDirection;
            Start = start;
            End = mcsdCoords;
            IsClosed = isSplitted;
            Frame = priezty;
            Tolerance = lengthCur;
        }

        /// <summary>
        /// Both segment lists must be non-empty, since Last and First throw
        /// InvalidOperationException on an empty sequence. A false result leaves both joiners
        /// unchanged.
        /// </summary>
        internal bool Join(PathJoiner other)
        {
            var isJoined = false;

            // Проверим смежность с other
            var e1 = Segments.Last();
            var e2 = other.Segments.First();

            // A non-null result of e1.A(e2) is taken as adjacency. It is then handed to this
            // chain's last segment and to other's first segment before the lists are merged.
            var commonNode = e1.A(e2);
            if (commonNode != null)
            {
                isJoined = true;
                e1.a(commonNode);
                e2.A(commonNode);
                // слепим их
                Segments.AddRange(other.Segments);
            }

            return isJoined;
        }
    }
}
