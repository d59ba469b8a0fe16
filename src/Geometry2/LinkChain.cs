/*
 * Keeps model items as a chain of SegmentNode links, normally closed into a ring. It also tracks a
 * bounding box covering the items and a shared offset applied as each feature's origin.
 * AppendElement grows the chain and the extent. ChainEnumerator walks from the head until the ring
 * returns to it or a link has no successor, and every search, removal, regroup and hit test goes
 * through that walk. Translate and Reposition move the whole chain by resetting origins, measuring
 * the center and writing a new shared offset. EvaluateReach classifies a point using the extent,
 * per-item visibility and a ray cast in TryReach.
 */
using Geometry;
using Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Geometry2
{

    public class LinkChain : IEnumerable<SegmentNode>
    {

        /// <summary>
        /// Combined box of the items' owners. It is extended on append and rebuilt by
        /// RecalculateExtent.
        /// </summary>
        private Geometry.BoundingBox f_exts;
        /// <summary>
        /// Shared shift written as the origin of every Core.Feature item. It starts at zero.
        /// </summary>
        private Geometry.Vector f_offset = new Geometry.Vector(0, 0);
        private readonly System.Guid f_id = System.Guid.NewGuid();

        /// <summary>
        /// f_first and f_last are the head and tail. The enumerators stop when a successor equals
        /// f_first, so the head defines where a ring walk ends.
        /// </summary>
        private Geometry2.SegmentNode f_first;
        private Geometry2.SegmentNode f_last;

        public Guid GetInstanceId() { return f_id; }

        public Geometry.BoundingBox GetExtent() { return f_exts; }

        public SegmentNode GetHead() { return f_first; }

        /// <summary>
        /// When a node raises its detached event while it is the head, the head role passes to its
        /// successor, which may be null.
        /// </summary>
        private void OnNodeDetached(object sender, EventArgs e)
        {
            SegmentNode node = sender as SegmentNode;

            if (f_first == node)
            {
                f_first = node.Next();
            }
        }

        /// <summary>
        /// Добавляем вершину в конец коллекции
        /// </summary>
        public void AppendElement<T>(T element, bool close = true, bool enabled = true) where T : class, Geometry2.IModelItem
        {
            SegmentNode newNode = null;

            // The first element only sets the head, the tail and the initial extent. It is not
            // linked to itself, so a walk of a one-item chain stops after it.
            if (f_first == null)
            {
                f_first = new SegmentNode(element, null);
                f_first.Enabled(enabled);
                f_exts = f_first.Element().Owner();
                f_last = f_first;
                f_first.AddDetachedHandler((s, e1) => OnNodeDetached(s, e1));

                return;
            }

            // Restores the tail from the head if a removal left the tail null while a head
            // remained.
            if (f_last == null)
            {
                f_last = f_first;
            }

            newNode = new SegmentNode(element, f_last);
            newNode.Enabled(enabled);
            newNode.AddDetachedHandler((s, e1) => OnNodeDetached(s, e1));

            // With close set, the new tail is tied back to the head, so the ring stays closed
            // after each append. Without it, the new node is not linked back to the head.
            if (close)
            {
                f_first.Previous(newNode);
                newNode.Next(f_first);
            }

            f_last = newNode;

            // The extent is combined with the new item's owner box through the BoundingBox +
            // operator.
            f_exts = f_exts + newNode.Element().Owner();
        }

        /// <summary>
        /// Rebuilds the extent from Core.Feature items only and ignores other items. With reset,
        /// each feature's origin is cleared before its box is read. In both cases the shared offset
        /// is written back afterwards. If no feature is found, the previous extent is kept.
        /// </summary>
        private void RecalculateExtent(bool reset = false)
        {
            Geometry.BoundingBox? nullable = null;

            foreach (SegmentNode item in this)
            {
                var sketch = item.Element() as Core.Feature;

                if (sketch != null)
                {
                    if (reset)
                    {
                        sketch.SetOrigin(null);
                    }

                    nullable = nullable != null ?
                        nullable + sketch.Owner() :
                        sketch.Owner();

                    sketch.SetOrigin(this.f_offset);
                }
            }

            if (nullable != null)
            {
                this.f_exts = nullable.Value;
            }
        }

        /// <summary>
        /// Plain enumeration starts at the head and visits each link once around a closed ring.
        /// </summary>
        public IEnumerator<SegmentNode> GetEnumerator()
        {
            return new ChainEnumerator(this);
        }

        /// <summary>
        /// Возвращает перечислитель вершин по заданным вершинам бесконечного контура.
        /// </summary>
        public IEnumerator<SegmentNode> EnumerateBetween(System.Guid startId, System.Guid endId)
        {
            // Walks from the link whose identifier is startId along Next, up to and including the
            // link with endId. An unknown startId yields nothing. Locating the start costs a full
            // walk of the chain.
            return new RangeEnumerator(this, startId, endId);
        }

        /// <summary>
        /// Возвращает перечислитель вершин по заданным вершинам бесконечного контура.
        /// </summary>
        public IEnumerator<SegmentNode> EnumerateBetweenLinks(SegmentNode start, SegmentNode end)
        {
            // Both links must belong to this chain by identifier. Otherwise null is returned
            // rather than an empty enumerator, so callers must check.
            if (this.Contains(start) && this.Contains(end))
            {
                return this.EnumerateBetween(start.Identifier(), end.Identifier());
            }

            return null;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return new ChainEnumerator(this);
        }

        /// <summary>
        /// Takes the center of the extent rebuilt without clearing origins, adds the offset, and
        /// passes the sum to Reposition as an absolute target.
        /// </summary>
        public void Translate(Geometry.Vector offset)
        {
            this.RecalculateExtent(false);

            double centerX = this.GetExtent().MinX + this.GetExtent().Width / 2.0;
            double centerY = this.GetExtent().MinY + this.GetExtent().Height / 2.0;

            this.Reposition(new Geometry.Vector(centerX + offset.X, centerY + offset.Y));
        }

        /// <summary>
        /// Clears origins to measure the unshifted center, sets the shared offset to position minus
        /// that center, and applies it to every feature. The final rebuild refreshes the extent
        /// with the new origins. For example, an unshifted extent with MinX 0, width 10, MinY 0 and
        /// height 4 has center (5, 2), so a target of (8, 2) stores offset (3, 0).
        /// </summary>
        public void Reposition(Geometry.Vector position)
        {
            this.RecalculateExtent(true);

            double centerX = this.GetExtent().MinX + this.GetExtent().Width / 2.0;
            double centerY = this.GetExtent().MinY + this.GetExtent().Height / 2.0;

            var center = new Geometry.Vector(centerX,centerY);
            var direction = this.f_offset = position - center;

            foreach (var item in this)
            {
                (item.Element() as Core.Feature)?.SetOrigin(direction);
            }

            this.RecalculateExtent(false);
        }

        /// <summary>
        /// Удаляет первую вершину, совпадающую с заданной.
        /// </summary>
        public void RemoveFirstLink(Predicate<SegmentNode> match)
        {
            // The loop breaks right after the first match, so at most one link is removed per
            // call.
            foreach (var item in this)
            {
                if (match(item) == true)
                {
                    // The neighbours are joined across the removed link. In a ring, removing the
                    // head makes the tail and the second link adjacent.
                    var p = item.Previous();
                    var n = item.Next();

                    if (p != null)
                    {
                        p.Next(n);
                    }

                    if (n != null)
                    {
                        n.Previous(p);
                    }

                    // The head moves to the successor if there is one, otherwise to the
                    // predecessor, or to null when the link was alone.
                    if (this.f_first == item)
                    {
                        if (n != null)
                        {
                            this.f_first = n;
                        }
                        else if (p != null)
                        {
                            this.f_first = p;
                        }
                        else
                        {
                            this.f_first = null;
                        }
                    }

                    // A removed tail is replaced by its predecessor, which is null for a lone
                    // link.
                    if (this.f_last == item)
                    {
                        this.f_last = p;
                    }

                    // The detached event is not raised here. Instead, the head and tail are fixed
                    // directly and the extent is rebuilt without clearing origins.
                    this.RecalculateExtent(false);

                    break;
                }
            }
        }

        /// <summary>
        /// This is lazy: the predicate runs as the caller iterates, over the chain as it stands at
        /// that time.
        /// </summary>
        public IEnumerable<SegmentNode> FilterLinks(Predicate<SegmentNode> match)
        {
            foreach (var item in this)
            {
                if (match(item) == true)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Returns the first match in walk order from the head, or null if nothing matches.
        /// </summary>
        public SegmentNode FindLink(Predicate<SegmentNode> match)
        {
            SegmentNode found = null;

            foreach (var item in this)
            {
                if (match(item) == true)
                {
                    found = item; break;
                }
            }

            return found;
        }

        /// <summary>
        /// Compares by node identifier. On an empty chain the predicate never runs, so the result
        /// is false whatever node is.
        /// </summary>
        public bool Contains(SegmentNode node)
        {
            return FindLink(s => s.Identifier() == node.Identifier()) != null;
        }

        /// <summary>
        /// Возвращает полигон с идентичной структурой
        /// </summary>
        public LinkChain Regroup()
        {
            // Builds a new closed chain of clones. If TryFind reports a clone against the last
            // kept clone, Find is called on the kept clone and the new clone is not appended.
            // Otherwise the new clone is appended and becomes the one later clones are tested
            // against.
            LinkChain gs = new LinkChain();

            IModelItem sketch = null, current = null, first = null;

            foreach (var item in this)
            {
                current = item.Element();

                if (current != null)
                {
                    current = current.Clone();

                    if (first == null)
                    {
                        first = current;
                    }

                    if (sketch == null)
                    {
                        sketch = current;

                        // добавляем без проверки
                        gs.AppendElement(sketch, true, true);
                    }
                    else if (sketch.TryFind(current, out var sp) == true)
                    {
                        // если предыдущая фигура и текущая пересекаются
                        sketch.Find(sp.Value);
                    }
                    else
                    {
                        sketch = current;

                        // добавляем без проверки
                        gs.AppendElement(sketch, true, true);
                    }

                    // Once a later kept clone also reports a result against the first clone, Find
                    // is applied and the link matching the first clone's identifier is removed
                    // from the new chain. Removal does nothing if no link matches.
                    if (sketch != first && sketch.TryFind(first, out var fp) == true)
                    {
                        sketch.Find(fp.Value);
                        gs.RemoveFirstLink(s => s.Identifier() == first.Identifier());
                    }
                }
            }
            
            return gs;
        }

        /// <summary>
        /// Intersects the segment with every item and keeps a hit only if it is farther than
        /// RouteTolerance.Tolerance from all hits kept so far. A point where two neighbouring items
        /// meet is therefore counted once. The first hit always passes because the distance starts
        /// at double.MaxValue.
        /// </summary>
        public IEnumerable<Geometry.Intersection2> CollectIntersections(Geometry.Segment segment)
        {
            var lpInter = new List<Geometry.Intersection2>();

            foreach (var item in this)
            {
                var ips = segment.Intersect(item.Element());

                if (ips != null && ips.Count() > 0)
                {
                    foreach (var ip in ips)
                    {
                        var d_new = double.MaxValue;

                        lpInter.ForEach((lp) => d_new = Math.Min(lp.Point.DistanceTo(ip.Point), d_new));

                        if (d_new > RouteTolerance.Tolerance)
                        {
                            lpInter.Add(ip);
                        }
                    }
                }
            }

            return lpInter;
        }

        /// <summary>
        /// The result starts as Eu. A point outside the extent that does not touch its edges is EV.
        /// Otherwise, any item whose IsVisible accepts the point gives Ev. Failing that, TryReach
        /// decides: true gives Ey, false gives Ex, and null leaves Eu.
        /// </summary>
        public ReachStatus EvaluateReach(Geometry.Vector point)
        {
            ReachStatus result = ReachStatus.Eu;

            Edge va;

            if (this.GetExtent().ContainsPoint(point) == true || 
                this.GetExtent().TouchesEdges(point, out va))
            {
                foreach (var item in this)
                {
                    var pg = item.Element() as IModelItem;

                    if (pg != null)
                    {
                        if (pg.IsVisible(point) == true)
                        {
                            result = ReachStatus.Ev;
                            break;
                        }
                    }
                }

                if (result == ReachStatus.Eu)
                {
                    var resC = this.TryReach(point);

                    if (resC != null)
                    {
                        result = resC.Value ? ReachStatus.Ey : ReachStatus.Ex;
                    }
                }
            }
            else
            {
                result = ReachStatus.EV;
            }

            return result;
        }

        /// <summary>
        /// Casts a segment from point toward direction and gathers the hits, returning false if
        /// there are none. Any hit of a kind other than ET or EU makes the cast ambiguous, so the
        /// direction is changed and the cast is repeated.
        /// </summary>
        protected virtual bool? TryReach(Geometry.Vector point)
        {
            bool? result = null;

            double angle = 0;
            bool is_changed = false;

            bool loop = true;

            Geometry.Vector direction = new Geometry.Vector(1, 0);

            System.Collections.Generic.IEnumerable<Geometry.Intersection2> inters = null;

            while (loop)
            {
                Geometry.Segment pg = new Geometry.Segment();

                pg.Start = point;
                pg.End = direction;

                var line = pg;

                inters = this.CollectIntersections(line);

                if (inters.Count() > 0)
                {
                    // обнуляем цикл
                    loop = false;

                    foreach (var inter in inters)
                    {
                        if (inter.Kind != HitKind.ET &&
                            inter.Kind != HitKind.EU)
                        {
                            loop = true; break;
                        }
                    }

                    if (loop)
                    {
                        // Retries alternate between two steps. First the angle grows by one degree
                        // and the base direction is turned with RotateBack. Then the same angle is
                        // tried with Rotate, after which the angle grows again. The result is null
                        // once the angle reaches 2π.
                        if (is_changed == false)
                        {
                            angle += AngleUtilities.ToRadians(1);

                            // повернуть горизонталь
                            direction = new Geometry.Vector(1, 0);
                            direction = direction.RotateBack(angle);

                            is_changed = true;
                        }
                        else
                        {
                            // сбросить
                            direction = new Geometry.Vector(1, 0);
                            direction = direction.Rotate(angle);

                            is_changed = false;
                        }

                        if (angle >= 2 * Math.PI)
                        {
                            inters = null;

                            loop = false;

                            return null;
                        }
                    }
                }
                else
                {
                    // обнуляем цикл
                    loop = false;

                    // не содержит
                    return false;
                }
            }

            // Once only ET and EU hits remain, a single ET hit gives true. A single EU hit gives
            // true only if it lies within tolerance of the point. Several hits follow the even-odd
            // rule, so three hits give true and two give false.
            if (inters.Count() == 1)
            {
                var inter = inters.ElementAt(0);

                if (inter.Kind == HitKind.ET) // почти нормаль
                {
                    result = true;
                }
                else if (inter.Kind == HitKind.EU)
                {
                    result = point.DistanceTo(inter.Point) <= RouteTolerance.Tolerance;
                }
            }
            else if (inters.Count() > 1)
            {
                result = inters.Count() % 2 == 1;
            }

            return result;
        }

        /// <summary>
        /// Holds no state apart from the current link. The start is located afresh with FindLink
        /// whenever the current link is null, which covers the first call and calls after Reset.
        /// </summary>
        private class RangeEnumerator : System.Collections.Generic.IEnumerator<SegmentNode>
        {
            private LinkChain f_chain;
            private SegmentNode f_current;
            private System.Guid f_startId = System.Guid.Empty;
            private System.Guid f_endId = System.Guid.Empty;

            public SegmentNode Current { get { return f_current; } }

            object System.Collections.IEnumerator.Current
            {
                get { return f_current; }
            }

            public void Dispose()
            {
                f_current = null;
            }

            public bool MoveNext()
            {
                // After the link with endId has been returned, the next call clears the current
                // link and reports the end.
                if (f_current != null)
                {
                    if (f_current.Identifier() != f_endId)
                    {
                        f_current = f_current.Next();
                    }
                    else
                    {
                        f_current = null;
                    }
                }
                else
                {
                    f_current = f_chain.FindLink(IsStart);
                }

                return f_current != null;
            }

            public void Reset()
            {
                f_current = null;
            }

            public RangeEnumerator(LinkChain chain, System.Guid startId, System.Guid endId)
            {
                f_chain = chain;
                f_startId = startId;
                f_endId = endId;
            }

            private bool IsStart(SegmentNode node)
            {
                return node.Identifier() == f_startId;
            }
        }
    }

    /// <summary>
    /// Ends when the next link is the chain's head, which is read on each step, or when a link has
    /// no successor. For a ring A, B, C it yields A, B and C, then stops because C's successor is
    /// A.
    /// </summary>
    internal class ChainEnumerator : System.Collections.Generic.IEnumerator<SegmentNode>
    {
        private LinkChain f_chain;
        private SegmentNode f_current;

        public SegmentNode Current { get { return f_current; } }

        private void SetCurrent(SegmentNode node)
        {
            f_current = node;
        }

        object System.Collections.IEnumerator.Current
        {
            get { return Current; }
        }

        public void Dispose()
        {
            this.SetCurrent(null);
        }

        public bool MoveNext()
        {
            if (this.f_current != null && this.f_current.Next() != null)
            {
                // Ending at the head leaves the current link on the last node. Only the other end
                // case clears it.
                if (this.f_chain.GetHead() == this.f_current.Next())
                {
                    return false;
                }

                this.SetCurrent(this.f_current.Next());

                return true;
            }
            else if (this.f_current == null && this.f_chain.GetHead() != null)
            {
                // The first call, and the first call after Reset, start at the head. An empty
                // chain ends at once.
                this.SetCurrent(this.f_chain.GetHead());

                return true;
            }

            this.SetCurrent(null);

            return false;
        }

        public void Reset()
        {
            this.SetCurrent(null);
        }

        public ChainEnumerator(LinkChain chain)
        {
            this.f_chain = chain;
        }
    }

}
