/*
 * Holds a list of model items and provides the queries and edits used to trace connected paths
 * through them. These cover filtering by orientation or by a bounding box, finding the item that
 * crosses a box edge, following the item joined at a given end, collecting dangling items and
 * merging overlaps. FindNextConnected gathers the items whose Origin or Anchor lies within
 * RouteTolerance.Tolerance of the chosen end. When more than one qualifies, PickClosestByAngle
 * ranks them by AngleBetween and falls back to CurveWalker instances that step along each tied
 * candidate until one direction is unique. Items are matched by Identifier(), so AddUnique,
 * RemoveById and ReplaceById treat two items with the same identifier as one. ArcCurve and
 * LineCurve2 supply the points, tangents and parameter ranges these queries read, and
 * GeometryException reports a junction that cannot be resolved together with its segments.
 */
using ac;
using Core;
using Geometry;
using Geometry2;
using Vector = Geometry.Vector;
using BoundingBox = Geometry.BoundingBox;
using Line = Core.Line;
using Ellipse = Core.Ellipse;
using Shapes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Circle = Core.Circle;
using LineCurve2 = Shapes.LineCurve2;

namespace Geometry
{
    /// <summary>
    /// The backing list belongs to this instance: the enumerable constructor builds its own List
    /// from the source, and both implicit conversions go through that constructor, so later edits
    /// to the caller's collection and to this set do not affect each other.
    /// </summary>
    public class CurveSet : IEnumerable<IModelItem>
    {
        public CurveSet()
        {
        }

        /// <summary>
        /// List.AddRange throws ArgumentNullException when source is null, so a null source fails
        /// here rather than producing an empty set.
        /// </summary>
        public CurveSet( IEnumerable<IModelItem> source )
        {
            var list = new List<IModelItem>();
            list.AddRange( source );
            this.items = list;
        }

        public int Count()
        {
            return this.items.Count;
        }

        public IModelItem this[ int index ]
        {
            get
            {
                return this.items[ index ];
            }
        }

        /// <summary>
        /// Returns an array copy, so a caller can iterate it while RemoveById, ReplaceById or
        /// MergeOverlaps change the live list; enumerating the set itself during such changes makes
        /// the List enumerator throw.
        /// </summary>
        public IEnumerable<IModelItem> Snapshot()
        {
            return this.items.ToArray();
        }

        /// <summary>
        /// Does a linear scan comparing Identifier(). An item whose identifier is already present
        /// is dropped even if its geometry differs, so the first item added with that identifier
        /// wins.
        /// </summary>
        public void AddUnique( IModelItem item )
        {
            if ( this.items.Find( existing => existing.Identifier() == item.Identifier() ) == null )
            {
                this.items.Add( item );
            }
        }

        public void AddUniqueRange( IEnumerable<IModelItem> source )
        {
            foreach ( IModelItem item in source )
            {
                this.AddUnique( item );
            }
        }

        /// <summary>
        /// Unions each item's Owner() box with the + operator, seeding from the first item.
        /// </summary>
        public BoundingBox TotalBounds()
        {
            BoundingBox? bounds = null;
            foreach ( IModelItem item in this.items )
            {
                if ( bounds == null )
                {
                    bounds = item.Owner();
                }
                else
                {
                    bounds = bounds.Value + item.Owner();
                }
            }
            // An empty set returns a box of four NaN values instead of throwing, so callers must
            // check for NaN before using the result.
            if ( bounds == null )
            {
                bounds = new BoundingBox( double.NaN, double.NaN, double.NaN, double.NaN );
            }
            return bounds.Value;
        }

        public IEnumerator<IModelItem> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        /// <summary>
        /// Both conversions build a new set from the source, so a filter that returns its local
        /// List this way hands back an independent set.
        /// </summary>
        public static implicit operator CurveSet( List<IModelItem> list )
        {
            return new CurveSet( list );
        }

        public static implicit operator CurveSet( IModelItem[] array )
        {
            return new CurveSet( array );
        }

        /// <summary>
        /// Scans in list order for the first item with exactly one end near an edge of bounds. It
        /// returns that item with Forward when its Origin is the end near the edge and Backward
        /// when its Anchor is.
        /// </summary>
        public virtual Intersection3 FindCrossing( BoundingBox bounds )
        {
            IModelItem crossing = null;
            BindOptions side = BindOptions.None;
            List<IModelItem> list = new List<IModelItem>();
            foreach ( IModelItem item in this )
            {
                bool flag = false;
                bool flag2 = false;
                if ( bounds.IsNearEdge( item.Origin() ) )
                {
                    flag = true;
                }
                if ( bounds.IsNearEdge( item.Anchor() ) )
                {
                    flag2 = true;
                }
                if ( flag != flag2 )
                {
                    crossing = item;
                    side = ( flag ? BindOptions.Forward : BindOptions.Backward );
                    break;
                }
                list.Add( item );
            }
            // When nothing crosses, every item was added to list, so list[0] is simply the first
            // item and is returned with None; an empty set returns a null segment with None.
            if ( crossing == null && list.Count > 0 )
            {
                crossing = list[ 0 ];
            }
            return new Intersection3( crossing, side );
        }

        /// <summary>
        /// Keeps only LineCurve2 items whose two ends differ in Y by at most
        /// RouteTolerance.Tolerance; arcs and every other item type are dropped whatever their
        /// shape.
        /// </summary>
        public virtual CurveSet FilterHorizontal()
        {
            var list = new List<IModelItem>();
            foreach ( IModelItem item in this )
            {
                object obj = item as LineCurve2;
                if ( obj != null )
                {
                    // Example: a line from (0, 0) to (5, 0.0001) has a Y difference of 0.0001 and
                    // is kept whenever the tolerance is at least that.
                    if ( Math.Abs( ( obj as LineCurve2 ).Origin().Y - ( obj as LineCurve2 ).Anchor().Y ) <= RouteTolerance.Tolerance )
                    {
                        list.Add( item );
                    }
                }
            }
            return (CurveSet)list;
        }

        public virtual CurveSet FilterVertical()
        {
            List<IModelItem> list = new List<IModelItem>();
            foreach ( IModelItem item in this )
            {
                object obj = item as LineCurve2;
                if ( obj != null )
                {
                    if ( Math.Abs( ( obj as LineCurve2 ).Origin().X - ( obj as LineCurve2 ).Anchor().X ) <= RouteTolerance.Tolerance )
                    {
                        list.Add( item );
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Of the horizontal lines, keeps those with at least one end touching bounds, provided
        /// both ends' edge flags include Bottom, or both include Top. The AND of startEdges and
        /// endEdges keeps only the flags the two ends share. A horizontal line lying along the top
        /// edge therefore passes.
        /// </summary>
        public virtual CurveSet ClipHorizontalEdges( BoundingBox bounds )
        {
            var list = new List<IModelItem>();
            foreach ( IModelItem item in this.FilterHorizontal() )
            {
                Edge startEdges;
                Edge endEdges;
                bool flag = bounds.TouchesEdges( item.Origin(), out startEdges );
                bool flag2 = bounds.TouchesEdges( item.Anchor(), out endEdges );
                if ( flag | flag2 && ( ( startEdges & endEdges ).HasFlag( Edge.Bottom ) || ( startEdges & endEdges ).HasFlag( Edge.Top ) ) )
                {
                    list.Add( item );
                }
            }
            return list;
        }

        /// <summary>
        /// Mirrors ClipHorizontalEdges for vertical lines, requiring both ends' edge flags to share
        /// Left or Right.
        /// </summary>
        public virtual CurveSet ClipVerticalEdges( BoundingBox bounds )
        {
            var list = new List<IModelItem>();
            foreach ( IModelItem item in this.FilterVertical() )
            {
                Edge startEdges;
                Edge endEdges;
                bool flag = bounds.TouchesEdges( item.Origin(), out startEdges );
                bool flag2 = bounds.TouchesEdges( item.Anchor(), out endEdges );
                if ( flag | flag2 && ( ( startEdges & endEdges ).HasFlag( Edge.Left ) || ( startEdges & endEdges ).HasFlag( Edge.Right ) ) )
                {
                    list.Add( item );
                }
            }
            return list;
        }

        /// <summary>
        /// Keeps items that are not LineCurve2 and whose Owner() box intersects bounds. An item
        /// with either end near an edge of bounds is included only when includeEdgeTouching is
        /// true.
        /// </summary>
        public virtual CurveSet FilterNonCurves( BoundingBox bounds, bool includeEdgeTouching = false )
        {
            var list = new List<IModelItem>();
            foreach ( IModelItem item in this.items )
            {
                if ( !( item is LineCurve2 ) && bounds.Intersects( item.Owner() ) )
                {
                    if ( bounds.IsNearEdge( item.Origin() ) || bounds.IsNearEdge( item.Anchor() ) )
                    {
                        if ( includeEdgeTouching )
                        {
                            list.Add( item );
                        }
                    }
                    else
                    {
                        list.Add( item );
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Removes the first item with id and then appends the replacements at the end, skipping
        /// any whose identifier is already present. Because they are appended beyond the current
        /// indices, MergeOverlaps reaches the new parts later in the same pass.
        /// </summary>
        public void ReplaceById( Guid id, IModelItem[] replacements )
        {
            this.RemoveById( id );
            this.AddUniqueRange( replacements );
        }

        /// <summary>
        /// Returns, in list order, the items before the first one that has exactly one end near an
        /// edge of bounds, using the same test as FindCrossing; when no item crosses, it returns
        /// all of them.
        /// </summary>
        public virtual IEnumerable<IModelItem> TakeUntilCrossing( BoundingBox bounds )
        {
            var list = new List<IModelItem>();
            foreach ( IModelItem item in this.items )
            {
                bool flag = false;
                bool flag2 = false;
                if ( bounds.IsNearEdge( item.Origin() ) )
                {
                    flag = true;
                }
                if ( bounds.IsNearEdge( item.Anchor() ) )
                {
                    flag2 = true;
                }
                if ( flag != flag2 )
                {
                    break;
                }
                list.Add( item );
            }
            return list;
        }

        /// <summary>
        /// The joint is the start segment's Origin when its side is Forward and its Anchor
        /// otherwise. Forward therefore means "joined at the Origin" both for start and for the
        /// returned item.
        /// </summary>
        public virtual Intersection3 FindNextConnected( Intersection3 start, bool remove = true )
        {
            IModelItem found = null;
            BindOptions side = BindOptions.None;
            Vector point = start.Side() == BindOptions.Forward ? start.Segment().Origin() : start.Segment().Anchor();
            var candidates = new List<Intersection3>();
            foreach ( IModelItem item in this )
            {
                if ( item.Identifier() != start.Segment().Identifier() )
                {
                    double toStart = point.DistanceTo( item.Origin() );
                    double toEnd = point.DistanceTo( item.Anchor() );
                    // An item is a Forward candidate when its Origin is at the joint, and only
                    // otherwise a Backward candidate through its Anchor, so an item with both ends
                    // at the joint is listed once, as Forward.
                    if ( Math.Abs( toStart ) <= RouteTolerance.Tolerance )
                    {
                        candidates.Add( new Intersection3( item, BindOptions.Forward ) );
                    }
                    else if ( Math.Abs( toEnd ) <= RouteTolerance.Tolerance )
                    {
                        candidates.Add( new Intersection3( item, BindOptions.Backward ) );
                    }
                }
            }
            // Several candidates form a junction that the turn angle decides. Once a choice is
            // made and remove is set, every candidate is taken out of the set, not just the chosen
            // one. If PickClosestByAngle returns null, nothing is removed and the result carries a
            // null segment with None.
            if ( candidates.Count > 1 )
            {
                Intersection3? picked = this.PickClosestByAngle( start, candidates );
                if ( picked.HasValue )
                {
                    found = picked.Value.Segment();
                    side = picked.Value.Side();
                }
                if ( found != null & remove )
                {
                    foreach ( Intersection3 candidate in candidates )
                    {
                        this.RemoveById( candidate.Segment().Identifier() );
                    }
                }
            }
            else if ( candidates.Count == 1 )
            {
                found = candidates[ 0 ].Segment();
                side = candidates[ 0 ].Side();
            }
            // After the junction branch the chosen item has already been removed, so this
            // RemoveById finds nothing there and only acts in the single-candidate case.
            if ( found != null & remove )
            {
                this.RemoveById( found.Identifier() );
            }
            return new Intersection3( found, side );
        }

        /// <summary>
        /// Works on a copy, because the constructor builds a new list, so this set keeps all its
        /// items. An item is a dead end when FindNextConnected finds nothing at its Origin or at
        /// its Anchor, and items for which MathHelper.ReachesLimit returns true are never tested. A
        /// junction that PickClosestByAngle cannot resolve also reports None and marks the item.
        /// Example: if B meets only A at one end and nothing at the other, B is listed and removed,
        /// and the rescan then tests A again without B.
        /// </summary>
        public virtual IEnumerable<IModelItem> CollectDeadEnds()
        {
            var list = new List<IModelItem>();
            var copy = new CurveSet( this.items );
            for ( var i = 0; i < copy.Count(); i++ )
            {
                IModelItem item = copy[ i ];
                if ( !MathHelper.ReachesLimit( item ) )
                {
                    Intersection3 atStart = copy.FindNextConnected( new Intersection3( item, BindOptions.Forward ), false );
                    Intersection3 atEnd = copy.FindNextConnected( new Intersection3( item, BindOptions.Backward ), false );
                    if ( atStart.Side() == BindOptions.None || atEnd.Side() == BindOptions.None )
                    {
                        // Skips an identifier already listed, because the copy can hold two items
                        // with one identifier and RemoveById takes out only the first.
                        if ( list.Find( a => a.Identifier() == item.Identifier() ) == null )
                        {
                            list.Add( item );
                        }
                        copy.RemoveById( item.Identifier() );
                        // Rescans from the start after each removal, because removing a segment
                        // can leave its neighbour dangling. Setting i to -1 and then running i++
                        // restarts the rescan at index 0.
                        i = -1;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Lists circle- or ellipse-kind items whose Origin and Anchor lie closer than
        /// RouteTolerance.Tolerance. This covers any arc whose start and end angles give the same
        /// point, not only a zero-length one.
        /// </summary>
        public virtual IEnumerable<IModelItem> FindDegenerate()
        {
            var list = new List<IModelItem>();
            foreach ( IModelItem item in this.items )
            {
                if ( ( item.Settings().Kind() == ShapeKind.Circle || item.Settings().Kind() == ShapeKind.Ellipse ) && item.Origin().DistanceTo( item.Anchor() ) < RouteTolerance.Tolerance )
                {
                    list.Add( item );
                }
            }
            return list;
        }

        /// <summary>
        /// Removes only the first item with a matching identifier and does nothing when none
        /// matches; a duplicate added through the constructor or the conversions survives one call.
        /// </summary>
        public void RemoveById( Guid id )
        {
            for ( var i = 0; i < this.items.Count; i++ )
            {
                if ( this.items[ i ].Identifier() == id )
                {
                    this.items.RemoveAt( i );
                    break;
                }
            }
        }

        /// <summary>
        /// Compares each pair once, i before j, and classifies it with Resolve. The loop bounds
        /// call Count() on every pass, so deletions and parts appended by ReplaceById are seen in
        /// the same run. Eq and ER log through context when one is given and delete second. Ep and
        /// EQ replace second with its qualifying parts.
        /// </summary>
        public void MergeOverlaps( MessageContext context = null )
        {
            for ( var i = 0; i < this.Count(); i++ )
            {
                IModelItem current = this[ i ];
                for ( var j = i + 1; j < this.Count(); j++ )
                {
                    var flag = false;
                    IModelItem first = current;
                    IModelItem second = this[ j ];
                    Relation relation = first.Resolve( second );
                    // When the first ordering gives EB, the pair is resolved the other way round
                    // and swapped. flag then records that second is current at index i and first
                    // is the item at j.
                    if ( relation == Relation.EB )
                    {
                        relation = second.Resolve( first );
                        IModelItem swap = second;
                        second = first;
                        first = swap;
                        flag = true;
                    }
                    // The same Formatter text is used as the message argument of every Log call in
                    // this pass.
                    string message = ac.Formatter.e();
                    switch ( relation )
                    {
                        case Relation.Eq:
                            {
                                if ( context != null )
                                {
                                    context.Log( new[] { first, second }, ac.Formatter.f() + first.Name() + ac.Formatter.d() + second.Name(), DiagnosticKind.Info, 362,
                                        message, null, null );
                                }
                                // Without the swap, second sat at index j, so stepping j back
                                // makes the inner loop's j++ revisit the item that slid into that
                                // slot.
                                this.RemoveById( second.Identifier() );
                                if ( !flag )
                                {
                                    j--;
                                }
                                else
                                {
                                    // With the swap, the removed item was current at index i, so i
                                    // is stepped back for the outer loop to return to that slot.
                                    i--;
                                }
                                break;
                            }
                        case Relation.ER:
                            {
                                if ( context != null )
                                {
                                    context.Log( new[] { first, second }, ac.Formatter.F() + first.Name() + ac.Formatter.d() + second.Name(), DiagnosticKind.Info, 353,
                                        message, null, null );
                                }
                                this.RemoveById( second.Identifier() );
                                if ( !flag )
                                {
                                    j--;
                                }
                                else
                                {
                                    i--;
                                }
                                break;
                            }
                        case Relation.Ep:
                        case Relation.EQ:
                            {
                                // num and num2 are second's Origin and Anchor measured as
                                // parameters on first. For Ep the split point is first's Anchor,
                                // or its Origin when num > num2; EQ takes the opposite end in each
                                // case. Example: Ep with num 2 and num2 5 gives first.Anchor(),
                                // while num 5 and num2 2 gives first.Origin().
                                var num = first.Measure( second.Origin() );
                                var num2 = first.Measure( second.Anchor() );
                                Vector splitPoint = relation == Relation.Ep ? first.Anchor() : first.Origin();
                                if ( num > num2 )
                                {
                                    splitPoint = relation == Relation.Ep ? first.Origin() : first.Anchor();
                                }
                                // Second is replaced only when GetNeighbors returns more than one
                                // part; a null or single-part result leaves the pair as it is.
                                IModelItem[] array = second.GetNeighbors( splitPoint );
                                if ( array != null && array.Length > 1 )
                                {
                                    var list = new List<IModelItem>();
                                    foreach ( IModelItem part in array )
                                    {
                                        // A part is kept only if its Weight exceeds
                                        // RouteTolerance.Tolerance and it resolves against first
                                        // as EB, so parts of tolerance length or less are dropped.
                                        if ( part.Weight() > RouteTolerance.Tolerance && first.Resolve( part ) == Relation.EB )
                                        {
                                            list.Add( part );
                                        }
                                    }
                                    this.ReplaceById( second.Identifier(), list.ToArray() );
                                    // If second was current, slot i now holds a different item, so
                                    // i is stepped back to examine that slot again.
                                    if ( second.Identifier() == current.Identifier() )
                                    {
                                        i--;
                                    }
                                }
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Turns the product of the two vectors, clamped to [-1, 1] and used as a cosine, into a
        /// value from 0 to 2π that also records the side. It returns π − acos when the product with
        /// first's clockwise perpendicular is non-negative and π + acos otherwise. Matching
        /// directions give π in either branch, since acos(1) is 0. Opposite directions give
        /// acos(−1) = π, hence 0 or 2π depending on the branch.
        /// </summary>
        protected double AngleBetween( Vector first, Vector second )
        {
            Vector perpendicular = first.PerpendicularClockwise();
            var num = MathHelper.Clamp( first * second, -1.0, 1.0 );
            double result;
            if ( MathHelper.Clamp( perpendicular * second, -1.0, 1.0 ) >= 0.0 )
            {
                result = 3.1415926535897931 - Math.Acos( num );
            }
            else
            {
                result = 3.1415926535897931 + Math.Acos( num );
            }
            return result;
        }

        /// <summary>
        /// Both tangents are taken at the joint: the tangent comes from Scale at the parameter
        /// Measure returns for that point. Start's tangent is reversed when it joins at its Origin,
        /// and a candidate's is reversed when it joins at its Anchor. The smallest AngleBetween
        /// value wins, and values within tolerance of it are kept as ties.
        /// </summary>
        protected virtual Intersection3? PickClosestByAngle( Intersection3 start, IEnumerable<Intersection3> candidates )
        {
            Intersection3? result = null;
            Vector point = start.Side() == BindOptions.Forward ? start.Segment().Origin() : start.Segment().Anchor();
            Vector tangent = start.Segment().Scale( start.Segment().Measure( point ) ).Normalized();
            if ( start.Side() == BindOptions.Forward )
            {
                tangent *= -1.0;
            }
            var num = double.MaxValue;
            var list = new List<Intersection3>();
            foreach ( Intersection3 candidate in candidates )
            {
                Vector candidatePoint = candidate.Side() == BindOptions.Forward ? candidate.Segment().Origin() : candidate.Segment().Anchor();
                Vector candidateTangent = candidate.Segment().Scale( candidate.Segment().Measure( candidatePoint ) ).Normalized();
                if ( candidate.Side() == BindOptions.Backward )
                {
                    candidateTangent *= -1.0;
                }
                double num2 = this.AngleBetween( tangent, candidateTangent );
                // A near-zero angle is ranked as π, so it is never chosen merely for being
                // smallest.
                if ( Math.Abs( num2 ) <= RouteTolerance.Tolerance )
                {
                    num2 = 3.1415926535897931;
                }
                // A value below the best so far starts a new tie list, and one within tolerance of
                // the best joins it. Both tests use num as it stood, so a value lower by less than
                // the tolerance replaces the list rather than joining it.
                if ( num2 < num )
                {
                    list = new List<Intersection3>();
                    list.Add( candidate );
                    num = num2;
                }
                else if ( Math.Abs( Math.Abs( num2 ) - Math.Abs( num ) ) <= RouteTolerance.Tolerance )
                {
                    list.Add( candidate );
                }
            }
            if ( list.Count == 1 )
            {
                result = new Intersection3?( list[ 0 ] );
            }
            else if ( list.Count > 1 )
            {
                // Ties are broken by walking each tied candidate away from the joint in parameter
                // steps of 0.1, upward from Start for Forward and downward from End for Backward.
                var walkers = new List<CurveWalker>();
                list.ForEach( delegate( Intersection3 candidate )
                {
                    walkers.Add( new CurveWalker( candidate.Segment(), candidate.Side(), 0.1 ) );
                } );
                // Count with a predicate calls MoveNext on every walker, so each pass advances all
                // of them by one step. The loop ends once a unique pick exists or no walker
                // reports a further step.
                while ( result == null && walkers.Count( walker => walker.MoveNext() ) > 0 )
                {
                    // When every walker that has a point lies on a Line-kind curve, including the
                    // case where none has a point, the start segment's own points become the
                    // moving reference for PickUniqueWalker. When start is a Line as well,
                    // GeometryException is thrown carrying start plus the tied segments.
                    if ( walkers.Where( walker => walker.Current != null ).All( walker => walker.Curve().Settings().Kind() == ShapeKind.Line ) )
                    {
                        if ( start.Segment().Settings().Kind() == ShapeKind.Line )
                        {
                            var involved = new List<IModelItem>();
                            involved.Add( start.Segment() );
                            involved.AddRange( from candidate in list
                                               select candidate.Segment() );
                            throw new GeometryException( ac.Formatter.G(), involved );
                        }
                        // The tied walkers are not advanced inside this loop, so each start point
                        // is compared with their positions from the current outer pass. A later
                        // unique pick overwrites an earlier one, and the outer loop is left by the
                        // break whether or not one was found.
                        var startWalker = new CurveWalker( start.Segment(), start.Side(), 0.1 );
                        while ( startWalker.MoveNext() )
                        {
                            point = startWalker.Current;
                            if ( point == null )
                            {
                                throw new GeometryException( ac.Formatter.g() );
                            }
                            Intersection3? stepPick = this.PickUniqueWalker( walkers, point, tangent );
                            if ( stepPick.HasValue )
                            {
                                result = stepPick;
                            }
                        }
                        break;
                    }
                    // Otherwise, the walkers' latest points are ranked by their direction as seen
                    // from the joint.
                    Intersection3? picked = this.PickUniqueWalker( walkers, point, tangent );
                    if ( picked.HasValue )
                    {
                        result = picked;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Ranks each walker by AngleBetween of the tangent and the unit direction from point to
        /// the walker's current point; walkers without a point are skipped. It returns the curve
        /// and direction only for a single lowest walker and null for a tie or when no walker has a
        /// point.
        /// </summary>
        private Intersection3? PickUniqueWalker( List<CurveWalker> walkers, Vector point, Vector tangent )
        {
            var num = double.MaxValue;
            var indices = new List<int>();
            for ( var i = 0; i < walkers.Count; i++ )
            {
                Vector current = walkers[ i ].Current;
                if ( current != null )
                {
                    double angle = this.AngleBetween( tangent, ( current - point ).Normalized() );
                    if ( angle < num )
                    {
                        num = angle;
                        indices = new List<int>();
                        indices.Add( i );
                    }
                    else if ( Math.Abs( Math.Abs( angle ) - Math.Abs( num ) ) <= RouteTolerance.Tolerance )
                    {
                        indices.Add( i );
                    }
                }
            }
            if ( indices.Count == 1 )
            {
                int index = indices[ 0 ];
                return new Intersection3( walkers[ index ].Curve(), walkers[ index ].Direction() );
            }
            return null;
        }

        private readonly List<IModelItem> items = new List<IModelItem>();
    }
}

namespace Geometry2
{
    /// <summary>
    /// Steps along a curve's parameter domain by stepSize, upward from Metadata().Start or downward
    /// from Metadata().End, and exposes each point through Current. MoveNext stores the point for
    /// the current offset, then returns whether the offset the next call will use still lies in the
    /// domain, so the call that yields the last point inside the domain returns false. With
    /// stepSize 0.1, the first call yields the point at Start (End when Backward) and tests Start +
    /// 0.1.
    /// </summary>
    public class CurveWalker : IEnumerator<Geometry.Vector>, IDisposable, IEnumerator
    {
        public double StepSize()
        {
            return this.stepSize;
        }

        private void SetStepSize( double value )
        {
            this.stepSize = value;
        }

        public IModelItem Curve()
        {
            return this.curve;
        }

        private void SetCurve( IModelItem value )
        {
            this.curve = value;
        }

        public BindOptions Direction()
        {
            return this.direction;
        }

        private void SetDirection( BindOptions value )
        {
            this.direction = value;
        }

        public Geometry.Vector Current
        {
            get
            {
                return this.current;
            }
        }

        private void SetCurrent( Geometry.Vector value )
        {
            this.current = value;
        }

        object IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        public CurveWalker( IModelItem curve, BindOptions direction, double stepSize = 0.1 )
        {
            this.SetCurve( curve );
            this.SetDirection( direction );
            this.SetStepSize( stepSize );
        }

        /// <summary>
        /// Clears the curve, so MoveNext and GetPointAtOffset must not be called afterwards, since
        /// both read Curve().
        /// </summary>
        public void Dispose()
        {
            this.SetCurve( null );
        }

        public bool MoveNext()
        {
            this.SetCurrent( this.Advance() );
            double value = this.Curve().Metadata().Start + this.offset;
            if ( this.Direction() == BindOptions.Backward )
            {
                value = this.Curve().Metadata().End - this.offset;
            }
            return this.Curve().Metadata().Contains( value );
        }

        /// <summary>
        /// Puts the walker back at its starting end with Current null, the same state as a freshly
        /// built walker.
        /// </summary>
        public void Reset()
        {
            this.SetCurrent( null );
            this.offset = 0.0;
        }

        /// <summary>
        /// Maps a distance along the walk to a curve parameter and evaluates it through Rotate,
        /// which ArcCurve and LineCurve2 implement as the point at that parameter. It returns null
        /// when the parameter falls outside Metadata().
        /// </summary>
        protected virtual Geometry.Vector GetPointAtOffset( double distance )
        {
            double num = this.Curve().Metadata().Start + distance;
            if ( this.Direction() == BindOptions.Backward )
            {
                num = this.Curve().Metadata().End - distance;
            }
            Geometry.Vector result;
            if ( this.Curve().Metadata().Contains( num ) )
            {
                result = this.Curve().Rotate( num );
            }
            else
            {
                result = null;
            }
            return result;
        }

        protected virtual Geometry.Vector Advance()
        {
            Geometry.Vector result = this.GetPointAtOffset( this.offset );
            this.offset += this.StepSize();
            return result;
        }

        /// <summary>
        /// Parameter distance already walked from the starting end; Advance adds stepSize to it
        /// after each point and Reset sets it back to zero.
        /// </summary>
        private double offset;

        private double stepSize;

        private IModelItem curve;

        private BindOptions direction;

        private Geometry.Vector current;
    }

    /// <summary>
    /// Only stores the SegmentNode it is given; no member shown here reads it.
    /// </summary>
    public class ItemWrapper
    {
        public ItemWrapper( SegmentNode node )
        {
            this.node = node;
        }

        private SegmentNode node;
    }
}

namespace Shapes
{
    /// <summary>
    /// An elliptical arc made of an Ellipse and an angle range with WrapsAround set. Points,
    /// tangents and parameters all go through GetEllipse, which translates the ellipse by Limit()
    /// when that vector is non-zero, so such a Limit moves every reported position while the stored
    /// ellipse keeps its center.
    /// </summary>
    public class ArcCurve : Feature
    {
        public ArcCurve( Ellipse ellipse, AngleRange range )
        {
            // Builds a new range from the given bounds with WrapsAround set, whatever flag the
            // incoming range had; SetDomain and the copy constructor do the same.
            this.ellipse = new Ellipse( ellipse );
            var angles = new AngleRange( range.Start, range.End );
            angles.WrapsAround = true;
            this.range = angles;
        }

        public ArcCurve( ArcCurve other ) : base( other )
        {
            this.ellipse = new Ellipse( other.ellipse );
            var angles = new AngleRange( other.Metadata().Start, other.Metadata().End );
            angles.WrapsAround = true;
            this.range = angles;
        }

        public override Curve2 Settings()
        {
            return this.GetEllipse();
        }

        public override AngleRange Metadata()
        {
            return this.range;
        }

        public override Vector Origin()
        {
            return this.GetEllipse().PointAtAngle( this.Metadata().Start );
        }

        public override Vector Anchor()
        {
            return this.GetEllipse().PointAtAngle( this.Metadata().End );
        }

        public Vector GetCenter()
        {
            return this.GetEllipse().Center;
        }

        public override Vector Rotate( double angle )
        {
            return this.GetEllipse().PointAtAngle( angle );
        }

        public override Vector Offset( double angle )
        {
            return this.Scale( angle ).PerpendicularClockwise();
        }

        /// <summary>
        /// Returns a unit direction that callers use as the tangent at the given angle. After
        /// rounding the angle to six decimals, angles within tolerance of a quarter turn map
        /// straight to an axis: SecondAxis at 0 or 2π, FirstAxis at π/2, −SecondAxis at π and
        /// −FirstAxis at 3π/2.
        /// </summary>
        public override Vector Scale( double angle )
        {
            Ellipse shape = this.GetEllipse();
            Vector result;
            if ( Math.Abs( Math.Round( angle, 6 ) - 1.5707963267948966 ) <= RouteTolerance.Tolerance )
            {
                result = shape.FirstAxis.Normalized();
            }
            else if ( Math.Abs( Math.Round( angle, 6 ) - 3.1415926535897931 ) <= RouteTolerance.Tolerance )
            {
                result = shape.SecondAxis.Normalized() * -1.0;
            }
            else if ( Math.Abs( Math.Round( angle, 6 ) - 4.71238898038469 ) <= RouteTolerance.Tolerance )
            {
                result = shape.FirstAxis.Normalized() * -1.0;
            }
            else if ( Math.Abs( Math.Round( angle, 6 ) - 6.283185307179586 ) <= RouteTolerance.Tolerance || Math.Abs( angle ) <= RouteTolerance.Tolerance )
            {
                result = shape.SecondAxis.Normalized();
            }
            else
            {
                // The auxiliary circle has the first radius and the ellipse's center. num is the
                // cosine between the circle's radial at the angle and FirstAxis, and num3 is that
                // angle folded into [0, π/2] when the cosine is negative.
                var circle = new Circle( shape.FirstRadius, shape.Center, shape.FirstAxis.Normalized() );
                Vector point = shape.PointAtAngle( angle );
                Vector radial = circle.PointAtAngle( angle ) - shape.Center;
                double num = radial.Normalized() * shape.FirstAxis.Normalized();
                double num2 = radial.Normalized() * shape.SecondAxis.Normalized();
                double num3 = Math.Acos( num );
                if ( num < 0.0 )
                {
                    num3 = 3.1415926535897931 - num3;
                }
                AngleUtilities.ToDegrees( num3 );
                double value = 1.5707963267948966 - num3;
                // radial.Length / sin(π/2 − num3) equals radial.Length / cos(num3): the distance
                // along the first axis at which the line through the circle point, perpendicular
                // to the radial, meets that axis. foot is placed there on the side matching the
                // sign of num.
                double num4 = radial.Length / Math.Sin( value );
                Vector foot = shape.Center + shape.FirstAxis.Normalized() * num4;
                if ( num < 0.0 )
                {
                    foot = shape.Center - shape.FirstAxis.Normalized() * num4;
                }
                result = ( point - foot ).Normalized();
                // The direction from foot to the ellipse point is flipped when num and num2 have
                // opposite signs.
                if ( ( num < 0.0 && num2 >= 0.0 ) || ( num >= 0.0 && num2 < 0.0 ) )
                {
                    result *= -1.0;
                }
            }
            return result;
        }

        public override double Weight()
        {
            return this.ComputeLength();
        }

        public override BoundingBox Owner()
        {
            return this.ComputeBounds();
        }

        /// <summary>
        /// Returns the ellipse angle of the point, which PickClosestByAngle passes to Scale to get
        /// the tangent at the joint.
        /// </summary>
        public override double Measure( Vector point )
        {
            return this.GetEllipse().AngleOf( point );
        }

        protected override void SetDomain( double start, double end )
        {
            var angles = new AngleRange( start, end );
            angles.WrapsAround = true;
            this.range = angles;
        }

        public override IModelItem Clone()
        {
            return new ArcCurve( this );
        }

        private Ellipse GetEllipse()
        {
            if ( this.Limit() != null && ( this.Limit().X != 0.0 || this.Limit().Y != 0.0 ) )
            {
                return new Ellipse( this.ellipse.FirstAxis, this.ellipse.SecondAxis, this.ellipse.Center + this.Limit() );
            }
            return this.ellipse;
        }

        private double ComputeLength()
        {
            return this.GetEllipse().ArcLength( this.range );
        }

        private BoundingBox ComputeBounds()
        {
            return MathHelper.ComputeBounds( this.GetEllipse(), this.range );
        }

        /// <summary>
        /// Only another circle or ellipse is passed to the base Bind; any other kind gets
        /// default(Intersection3).
        /// </summary>
        public override Intersection3 Bind( IModelItem other, BindOptions options )
        {
            Intersection3 result;
            if ( other.Settings().Kind() != ShapeKind.Circle && other.Settings().Kind() != ShapeKind.Ellipse )
            {
                result = default( Intersection3 );
            }
            else
            {
                result = base.Bind( other, options );
            }
            return result;
        }

        private AngleRange range = new AngleRange( 0.0, 6.283185307179586 );

        private Ellipse ellipse;
    }

    /// <summary>
    /// A straight segment stored as a Line from start with direction end − start, and a parameter
    /// range from 0 to the start–end distance. As in ArcCurve, a non-zero Limit() shifts the line's
    /// origin in GetLine, and Origin and Anchor evaluate that line at the range ends.
    /// </summary>
    public class LineCurve2 : Feature
    {
        public LineCurve2( Vector start, Vector end )
        {
            this.line = new Line( start, end - start );
            this.range = new AngleRange( 0.0, start.DistanceTo( end ) );
        }

        public LineCurve2( LineCurve2 other ) : base( other )
        {
            this.line = new Line( other.line );
            this.range = new AngleRange( other.Metadata().Start, other.Metadata().End );
        }

        public LineCurve2( Line line, AngleRange range )
        {
            this.line = new Line( line );
            this.range = new AngleRange( range.Start, range.End );
        }

        public override Curve2 Settings()
        {
            return this.GetLine();
        }

        public override AngleRange Metadata()
        {
            return this.range;
        }

        public override Vector Origin()
        {
            return this.GetLine().PointAt( this.Metadata().Start );
        }

        public override Vector Anchor()
        {
            return this.GetLine().PointAt( this.Metadata().End );
        }

        public override Vector Rotate( double parameter )
        {
            return this.GetLine().PointAt( parameter );
        }

        /// <summary>
        /// The direction is the same along the whole line, so the parameter is ignored here and in
        /// Scale.
        /// </summary>
        public override Vector Offset( double parameter )
        {
            return this.GetLine().Direction.PerpendicularClockwise();
        }

        public override Vector Scale( double parameter )
        {
            return this.GetLine().Direction;
        }

        /// <summary>
        /// Computed from the shifted ends, so a non-zero Limit() does not change the length.
        /// </summary>
        public override double Weight()
        {
            return ( this.Anchor() - this.Origin() ).Length;
        }

        public override BoundingBox Owner()
        {
            return this.ComputeBounds();
        }

        public override double Measure( Vector point )
        {
            return this.GetLine().ParameterOf( point );
        }

        protected override void SetDomain( double start, double end )
        {
            this.range = new AngleRange( start, end );
        }

        public override IModelItem Clone()
        {
            return new LineCurve2( this );
        }

        private Line GetLine()
        {
            if ( this.Limit() != null && ( this.Limit().X != 0.0 || this.Limit().Y != 0.0 ) )
            {
                return new Line( this.line.Origin + this.Limit(), this.line.Direction );
            }
            return this.line;
        }

        private BoundingBox ComputeBounds()
        {
            var num = Math.Min( this.Origin().X, this.Anchor().X );
            var num2 = Math.Max( this.Origin().X, this.Anchor().X );
            var num3 = Math.Min( this.Origin().Y, this.Anchor().Y );
            var num4 = Math.Max( this.Origin().Y, this.Anchor().Y );
            // BoundingBox receives min X, max Y, max X and min Y, in that order.
            return new BoundingBox( num, num4, num2, num3 );
        }

        /// <summary>
        /// Only another Line-kind item is passed to the base Bind; any other kind gets
        /// default(Intersection3).
        /// </summary>
        public override Intersection3 Bind( IModelItem other, BindOptions options )
        {
            Intersection3 result = default( Intersection3 );
            if ( other.Settings().Kind() == ShapeKind.Line )
            {
                result = base.Bind( other, options );
            }
            return result;
        }

        private AngleRange range;
        private Line line;
    }
}

namespace Geometry
{
    internal class MarkerAttribute : Attribute
    {
    }

    /// <summary>
    /// Carries the segments involved alongside the message. PickClosestByAngle fills them with the
    /// start segment and the tied candidates, and Segments() returns null after the constructors
    /// without segments.
    /// </summary>
    public class GeometryException : Exception
    {
        public IEnumerable<IModelItem> Segments()
        {
            return this.segments;
        }

        public void SetSegments( IEnumerable<IModelItem> value )
        {
            this.segments = value;
        }

        public GeometryException()
        {
        }

        public GeometryException( string message ) : base( message )
        {
        }

        public GeometryException( string message, IEnumerable<IModelItem> segments ) : this( message )
        {
            this.SetSegments( segments );
        }

        private IEnumerable<IModelItem> segments;
    }
}

namespace Geometry2
{
    /// <summary>
    /// Holds two items and the Relation between them; default(Clash) has both items null.
    /// </summary>
    [DebuggerDisplay( "{ClashType} {First} - {Second}" )]
    public struct Clash
    {
        public IModelItem First()
        {
            return this.first;
        }

        public void SetFirst( IModelItem value )
        {
            this.first = value;
        }

        public IModelItem Second()
        {
            return this.second;
        }

        public void SetSecond( IModelItem value )
        {
            this.second = value;
        }

        public Relation ClashType()
        {
            return this.clashType;
        }

        public void SetClashType( Relation value )
        {
            this.clashType = value;
        }

        public Clash( IModelItem first, IModelItem second, Relation clashType ) : this()
        {
            this.SetFirst( first );
            this.SetSecond( second );
            this.SetClashType( clashType );
        }

        private IModelItem first;

        private IModelItem second;

        private Relation clashType;
    }

    /// <summary>
    /// Wraps a sequence of SegmentNode with an Id from Guid.NewGuid, made when the group is built,
    /// so two groups over the same nodes still differ by Id. Enumerating yields nothing when the
    /// constructor was given null.
    /// </summary>
    public class IdentifiedGroup : IEnumerable<SegmentNode>, IEnumerable
    {
        public Guid Id()
        {
            return this.id;
        }

        internal IdentifiedGroup( IEnumerable<SegmentNode> nodes )
        {
            this.nodes = nodes;
        }

        public IEnumerator<SegmentNode> GetEnumerator()
        {
            IEnumerator<SegmentNode> result;
            if ( this.nodes != null )
            {
                result = this.nodes.GetEnumerator();
            }
            else
            {
                result = new List<SegmentNode>().GetEnumerator();
            }
            return result;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        private IEnumerable<SegmentNode> nodes = new List<SegmentNode>();

        private readonly Guid id = Guid.NewGuid();
    }
}
