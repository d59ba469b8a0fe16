/*
 * Holds the data ChainBuilder produces. MarkedSegment pairs a segment with its In or Cut mark, and
 * SegmentGroups carries the full list of marks together with the groups split from the chain.
 */
using Geometry;
using System.Collections.Generic;
using System.Diagnostics;

namespace Geometry2
{
    /// <summary>
    /// Пара сегмент + метка
    /// </summary>
    [DebuggerDisplay("{Segment.Segment.Display} {Mark.ToString()}")]
    public class MarkedSegment
    {
        private SegmentMark mark;
        /// <summary>
        /// Метка (взаимное расположение выбранного сегмента по отношению к пересекающему)
        /// </summary>
        public SegmentMark Mark()
        {
            return mark;
        }

        private void Mark(SegmentMark value)
        {
            mark = value;
        }

        private SegmentNode segment;
        /// <summary>
        /// Сегмент (сегмент облама, которые сохраняется в результат)
        /// </summary>
        public SegmentNode Segment()
        {
            return segment;
        }

        private void Segment(SegmentNode value)
        {
            segment = value;
        }

        /// <summary>
        /// The setters are private, so a pair cannot change after construction.
        /// </summary>
        public MarkedSegment(SegmentMark mark, SegmentNode segment)
        {
            Mark(mark);
            Segment(segment);
        }
    }




    public class SegmentGroups
    {
        /// <summary>
        /// Both values stay null until they are assigned through the internal setters.
        /// ChainBuilder.Build assigns the marks first, then the chains derived from them.
        /// </summary>
        private IEnumerable<MarkedSegment> marks;

        public IEnumerable<MarkedSegment> Marks()
        {
            return marks;
        }
        internal void Marks(IEnumerable<MarkedSegment> value)
        {
            marks = value;
        }
        private IEnumerable<IdentifiedGroup> chains;
        public IEnumerable<IdentifiedGroup> Chains()
        {
            return chains;
        }
        internal void Chains(IEnumerable<IdentifiedGroup> value)
        {
            chains = value;
        }
    }

}
