/*
 * Keeps a doubly linked chain of model-item segments in which each node records, for each
 * neighbour, which of its own two endpoints meets that neighbour. Setting Previous or Next
 * recomputes that joint point at once by comparing endpoint distances against
 * RouteTolerance.Tolerance. Detach joins the two neighbours to each other, which recomputes their
 * joints, then raises the detached event and clears the node's own links. IsLoop uses these
 * recorded joints to decide whether a chain closes on itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Geometry;

namespace Geometry2

{
    /// <summary>
    /// Сегмент графа
    /// </summary>
    [DebuggerDisplay("{Segment.Display}")]
    public class SegmentNode : IDisposable
    {
        /// <summary>
        /// Each node gets a new Guid, so two nodes wrapping the same element still have different
        /// identifiers; IsLoop compares nodes by this value.
        /// </summary>
        private readonly Guid id = Guid.NewGuid();
        /// <summary>
        /// UinqID сегмента
        /// </summary>
        public Guid Identifier()
        {
            return id;
        }
        private SegmentNode previous, next;
        private IModelItem element;
        public IModelItem Element()
        {
            return element;
        }

        protected void Element(IModelItem segment)
        {
            element = segment;
        }

        private bool enabled = true;
        /// <summary>
        /// Отрезной?
        /// </summary>
        /// <returns></returns>
        public bool Enabled()
        {
            return enabled;
        }

        public void Enabled(bool value)
        {
            enabled = value;
        }

        /// <summary>
        /// Linking to a previous node also sets that node's Next to this node, so both ends get
        /// their shared joint resolved at once.
        /// </summary>
        public SegmentNode(IModelItem a, SegmentNode step)
        {
            // The element must be set before Previous, because ResolveStart reads Element() of
            // both this node and its neighbour.
            Element(a);
            Previous(step);
            if (step != null)
            {
                // The back link makes the previous node run ResolveEnd against this node, so both
                // sides of the joint are resolved.
                step.Next(this);
            }
        }

        /// <summary>
        /// Удаляем сегмент в графе
        /// </summary>
        public virtual void Dispose()
        {
            this.Previous(null);
            this.Next(null);
        }

        /// <summary>
        /// Удаляем сегмент в графе с восстановлением границ соыедненных сегментов в графе
        /// </summary>
        public void Detach()
        {
            // Both neighbours are read before any link changes, because relinking would otherwise
            // make one of them unreachable.
            var nextNode = this.Next();
            var prevNode = this.Previous();

            if (prevNode != null)
                prevNode.Next(nextNode);

            if (nextNode != null)
                nextNode.Previous(prevNode);

            // Handlers run after the neighbours are joined but before Dispose, so during the call
            // this node still holds its old links.
            detached?.Invoke(this, EventArgs.Empty);
            // Dispose passes null to both setters, and the resolvers do nothing on null, so the
            // recorded joint points remain on the detached node.
            Dispose();
        }


        /// <summary>
        /// Предыдущий сегмент
        /// </summary>
        public SegmentNode Previous()
        {
            return previous;
        }
        /// <summary>
        /// Setting a link always resolves the joint again against the new neighbour.
        /// </summary>
        public void Previous(SegmentNode prew)
        {
            previous = prew;
            ResolveStart();
        }
        /// <summary>
        /// Следующий сегмент
        /// </summary>
        public SegmentNode Next()
        {
            return next;
        }
        public void Next(SegmentNode step)
        {
            next = step;
            ResolveEnd();
        }
        private Geometry.Vector slicedBegin;
        /// <summary>
        /// Поправленное начало сегмента
        /// </summary>
        public Geometry.Vector StartBounds()
        {
            return slicedBegin;
        }
        private void StartBounds(Geometry.Vector point)
        {
            slicedBegin = point;
        }
        private Geometry.Vector slicedEnd;
        /// <summary>
        /// Поправленный конец сегмента
        /// </summary>
        public Geometry.Vector EndBounds()
        {
            return slicedEnd;
        }
        private void EndBounds(Geometry.Vector point)
        {
            slicedEnd = point;
        }

        /// <summary>
        /// Поправляем начало сегмента
        /// </summary>
        protected void ResolveStart()
        {
            if (this.Previous() != null)
            {
                // The value is cleared first, so it stays null when no endpoint is within
                // tolerance of the neighbour.
                this.EndBounds(null);
                IModelItem prevElement = this.Previous().Element();
                double startToStart = this.Element().Origin().DistanceTo(prevElement.Origin());

                double startToEnd = this.Element().Origin().DistanceTo(prevElement.Anchor());

                double endToStart = this.Element().Anchor().DistanceTo(prevElement.Origin());

                double endToEnd = this.Element().Anchor().DistanceTo(prevElement.Anchor());
                // Either endpoint of the previous element counts. For this element (0,0)-(5,0) and
                // previous (5,0)-(5,3), endToStart is 0, so only the second test matches and the
                // joint is (5,0).
                if (startToEnd <= RouteTolerance.Tolerance || startToStart <= RouteTolerance.Tolerance)
                {
                    this.EndBounds(this.Element().Origin());
                }

                // This test runs after the Origin test, so when both endpoints are within
                // tolerance, as with a very short element, the Anchor wins.
                if (endToStart <= RouteTolerance.Tolerance || endToEnd <= RouteTolerance.Tolerance)
                {
                    this.EndBounds(this.Element().Anchor());
                }
            }
        }
        /// <summary>
        /// Поправляем конец сегмента
        /// </summary>
        protected void ResolveEnd()
        {
            if (this.Next() != null)
            {
                // This mirrors ResolveStart, but for the next neighbour, and it writes the start
                // field.
                this.StartBounds(null);
                IModelItem nextElement = this.Next().Element();
                double startToStart = this.Element().Origin().DistanceTo(nextElement.Origin());

                double startToEnd = this.Element().Origin().DistanceTo(nextElement.Anchor());

                double endToStart = this.Element().Anchor().DistanceTo(nextElement.Origin());

                double endToEnd = this.Element().Anchor().DistanceTo(nextElement.Anchor());

                // As in ResolveStart, a match at either end of the neighbour counts, and the
                // Anchor test runs second and wins on a tie.
                if (startToEnd <= RouteTolerance.Tolerance || startToStart <= RouteTolerance.Tolerance)
                {
                    this.StartBounds(this.Element().Origin());
                }

                if (endToStart <= RouteTolerance.Tolerance || endToEnd <= RouteTolerance.Tolerance)
                {
                    this.StartBounds(this.Element().Anchor());
                }

            }
        }

        /// <summary>
        /// Проверка цепочки на замкнутость
        /// </summary>
        public static bool IsLoop(LinkChain I)
        {

            bool isЛиния = false;

            SegmentNode начало = I.GetHead();
            SegmentNode конец = I.LastOrDefault();

            // A single-node chain defers to MathHelper.ReachesLimit. Otherwise both closing links
            // must exist, both joint points must be set, and they must lie within tolerance. For
            // example, head joint (0,0) and last joint (0,0) give distance 0, so the result is
            // true.
            if (начало != null && конец != null)
            {
                if (начало.Identifier() == конец.Identifier()) isЛиния = MathHelper.ReachesLimit(начало.Element());
                else if (начало.Previous() == конец && конец.Next() == начало && начало.EndBounds() != null && конец.StartBounds() != null && начало.EndBounds().DistanceTo(конец.StartBounds()) <= RouteTolerance.Tolerance) isЛиния = true;
            }

            return isЛиния;
        }

        private EventHandler detached;
        /// <summary>
        /// Lock-free subscribe: the combined delegate is retried with CompareExchange until no
        /// other thread has replaced the handler in between.
        /// </summary>
        internal void AddDetachedHandler(EventHandler value)
        {
            // The snapshot is the comparand. If another thread changed the field in between,
            // CompareExchange returns that newer value, which differs from the snapshot, so the
            // loop combines again from it.
            EventHandler eventHandler = detached;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                eventHandler = System.Threading.Interlocked.CompareExchange(ref detached, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }
        /// <summary>
        /// Same compare-and-swap loop as AddDetachedHandler, using Delegate.Remove.
        /// </summary>
        internal void RemoveDetachedHandler(EventHandler value)
        {
            EventHandler eventHandler = detached;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                eventHandler = System.Threading.Interlocked.CompareExchange(ref detached, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }
    }

}
