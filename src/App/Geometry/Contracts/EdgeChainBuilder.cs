/*
 * Turns up to three model edges into an ordered list of 3D points that follow those edges. Each
 * edge is shifted sideways by its own size and along a third axis by a width. TraceEdgePoints
 * gathers the non-null edges and their sizes into matching lists and passes them to
 * BuildOffsetChain. BuildOffsetChain offsets each edge in turn and joins neighbouring offset
 * segments where they meet. Where they do not meet within tolerance, it falls back to the segment
 * returned by GeometryEntity.LineIntersect, sometimes recomputed against a copy flattened to a
 * constant Z. The comparison helpers at the end supply the Z tests used in that fallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model;
using a;
using App.Config;
using App.Controls;
using App.Fragments;

namespace App.Geometry.Contracts
{
    /// <summary>
    /// Holds no state; every method is static and works only on its arguments, so calls can run in
    /// any order.
    /// </summary>
    public static class EdgeChainBuilder
    {
        /// <summary>
        /// Sizes stay in document units here and are scaled to meters inside BuildOffsetChain,
        /// while width is scaled before the call. If all three edges are null the result is null.
        /// </summary>
        public static List<BasePoint3D> TraceEdgePoints(BaseEdge edge1, BaseEdge edge2, BaseEdge edge3, int edge1Offset, int edge2Offset, int edge3Offset, double side1, double side2, double side3, double width,  Document document)
        {
            IList<LineEdge> list = new List<LineEdge>();
            List<double> list2 = new List<double>();
            // The edge list and the size list are filled together, so index n of one always
            // matches index n of the other after null edges are skipped. Edge2 goes first, so the
            // chain starts on edge2, then edge1, then edge3.
            if (edge2 != null)
            {
                list.Add(new LineEdge(edge2, edge2Offset));
                list2.Add(side2);
            }
            if (edge1 != null)
            {
                list.Add(new LineEdge(edge1, edge1Offset));
                list2.Add(side1);
            }
            if (edge3 != null)
            {
                list.Add(new LineEdge(edge3, edge3Offset));
                list2.Add(side3);
            }
            // Only a seed for the ref argument: BuildOffsetChain overwrites it whenever there is
            // at least one edge, and the value it gets back is not used here.
            BaseDirection r = new Direction(0, 1, 0);
            // No anchor points are given, so the chain starts at the first edge's offset start.
            // The third-axis offset becomes minus the width. With SideKind.Back and both flags
            // false, an end point is appended only when exactly one edge was supplied.
            return BuildOffsetChain(null, null, (List<LineEdge>)list, null, null, width * UnitScale.GetUnitToMeter(document), list2, document, 0.01, SideKind.Back, ref r, false, false);
        }
        /// <summary>
        /// num is the distance tolerance used throughout: points closer than num to the last stored
        /// point are dropped, and near-intersections are searched within num. On return r holds the
        /// sideways direction chosen for the first part.
        /// </summary>
        private static List<BasePoint3D> BuildOffsetChain(BasePoint3D point, BasePoint3D normalPoint, List<LineEdge> parts, BasePoint3D lastPoint, BasePoint3D constraintPoint, double thirdAxisOffset, List<double> propileSizes, Document document, double num, SideKind O, ref BaseDirection r, bool s, bool t)
        {
            // Empty or null input yields null rather than an empty list.
            if (parts == null || parts.Count == 0)
            {
                return null;
            }
            double num2 = 0.0;
            double num3 = 0.0;
            // +Z is the reference axis: sideways directions are built as cross products with it,
            // so edges along plus or minus Z cannot define one.
            BaseDirection baseDirection = new Direction(0.0, 0.0, 1.0);
            List<BasePoint3D> list = new List<BasePoint3D>();
            BasePoint3D basePoint = null;
            BaseDirection baseDirection2 = new Direction(0.0, 0.0, 0.0);
            if (parts.Count > 0)
            {
                LineEdge jh = parts[0];
                BaseDirection baseDirection3 = (BaseDirection)jh.ComputeNormalizedDirection();
                BaseDirection Q = new Direction(0, 0, 0);
                if (lastPoint != (BasePoint3D)null)
                {
                    Q = (BaseDirection)((BaseDirection)(lastPoint - point)).NormalizedVector();
                }
                // For a non-vertical first edge, r is the horizontal unit vector edgeDir × Z. For
                // example, an edge along +X gives (1,0,0)×(0,0,1) = (0,-1,0). For a vertical edge
                // it falls back to the horizontal part of the normalized lastPoint − point, which
                // is zero when lastPoint is null.
                r = (BaseDirection)(object)((!(baseDirection3 != baseDirection && baseDirection3 != (BaseDirection)new Direction(0.0, 0.0, -1.0)) ? new Direction(Q.X, Q.Y, 0.0) : ((BaseDirection)baseDirection3.CrossProduct(baseDirection)).NormalizedVector()));
                baseDirection2 = r;
                if (lastPoint != (BasePoint3D)null)
                {
                    // The projection onto r is rounded to 5 decimals, but a non-empty size list
                    // replaces it on the next step.
                    num2 = Math.Round(VectorMath.Dot(baseDirection2, (BaseDirection)(object)(lastPoint - point)), 5);
                }
                if (propileSizes.Count > 0)
                {
                    // A size s becomes a sideways shift of −s × unit-to-meter, so positive sizes
                    // move the chain against r.
                    num2 = (0.0 - UnitScale.GetUnitToMeter(document)) * propileSizes[0];
                }
                // The third axis is perpendicular to the edge's horizontal direction and to r.
                // num3 shifts along it: minus thirdAxisOffset by default, or lastPoint's rounded
                // projection when lastPoint is given.
                BaseDirection baseDirection4 = (BaseDirection)((BaseDirection)((BaseDirection)new Direction(baseDirection3.X, baseDirection3.Y, 0.0)).CrossProduct(baseDirection2)).NormalizedVector();
                num3 = ((lastPoint == (BasePoint3D)null) ? (0.0 - thirdAxisOffset) : Math.Round(VectorMath.Dot(baseDirection4, (BaseDirection)(object)(lastPoint - point)), 5));
                // The first point is chosen in this priority: forced edge start when s is set,
                // then lastPoint unchanged, then point offset, then the first edge's start offset.
                if (s)
                {
                    BasePoint3D basePoint2 = (BasePoint3D)(object)(jh.StartPoint + baseDirection2 * num2 + baseDirection4 * num3);
                    if (basePoint2 != (BasePoint3D)null)
                    {
                        list.Add(basePoint2);
                    }
                }
                else if (lastPoint != (BasePoint3D)null)
                {
                    list.Add(lastPoint);
                }
                else if (point != (BasePoint3D)null)
                {
                    BasePoint3D basePoint3 = (BasePoint3D)(object)(point + baseDirection2 * num2 + baseDirection4 * num3);
                    if (basePoint3 != (BasePoint3D)null)
                    {
                        list.Add(basePoint3);
                    }
                }
                else
                {
                    BasePoint3D basePoint4 = (BasePoint3D)(object)(jh.StartPoint + baseDirection2 * num2 + baseDirection4 * num3);
                    if (basePoint4 != (BasePoint3D)null)
                    {
                        list.Add(basePoint4);
                    }
                }
                // basePoint keeps the far end of the previous offset segment. It is the second
                // point of the line that each next edge is joined against.
                basePoint = (BasePoint3D)(object)(jh.EndPoint + baseDirection2 * num2 + baseDirection4 * num3);
            }
            for (int n = 1; n < parts.Count; n++)
            {
                // When sizes run out, the last known sideways shift is reused for the remaining
                // edges.
                if (propileSizes.Count > n)
                {
                    num2 = (0.0 - UnitScale.GetUnitToMeter(document)) * propileSizes[n];
                }
                LineEdge jh2 = parts[n];
                BaseDirection baseDirection5 = (BaseDirection)jh2.ComputeNormalizedDirection();
                // A vertical edge keeps the previous sideways direction instead of getting a
                // degenerate cross product.
                if (baseDirection5 != baseDirection && baseDirection5 != (BaseDirection)new Direction(0.0, 0.0, -1.0))
                {
                    baseDirection2 = (BaseDirection)((BaseDirection)baseDirection5.CrossProduct(baseDirection)).NormalizedVector();
                }
                BaseDirection Try = (BaseDirection)((BaseDirection)((BaseDirection)((BaseDirection)new Direction(baseDirection5.X, baseDirection5.Y, 0.0)).NormalizedVector()).CrossProduct(baseDirection2)).NormalizedVector();
                BasePoint3D basePoint5 = (BasePoint3D)(object)(jh2.StartPoint + baseDirection2 * num2 + Try * num3);
                BasePoint3D basePoint6 = (BasePoint3D)(object)(jh2.EndPoint + baseDirection2 * num2 + Try * num3);
                LineEdge jh3 = new LineEdge(basePoint5, basePoint6);
                // jh4 runs from the last accepted point to the previous segment's offset end. The
                // joint is where it meets the current offset segment jh3.
                LineEdge jh4 = new LineEdge(list.Last(), basePoint);
                BasePoint3D basePoint7 = jh4.IntersectLineNear(jh3, num);
                // A near intersection is accepted only if it lies more than num from the last
                // point, so coincident corners are not duplicated.
                if (basePoint7 != (BasePoint3D)null && basePoint7.Distance(list.Last()) > num)
                {
                    list.Add(basePoint7);
                }
                else
                {
                    // Fallback when no usable near intersection is found: iS is a segment whose
                    // endpoints are appended below, or null if LineIntersect gives nothing.
                    LineEdge iS = GeometryEntity.LineIntersect((GeometryEntity)jh4, (GeometryEntity)jh3, LineEdge.ZeroLine);
                    if (iS != null)
                    {
                        // A segment shorter than the tolerance is treated as a single point at its
                        // start.
                        if (iS.ArcLength() < num)
                        {
                            if (iS.StartPoint != (BasePoint3D)null && iS.StartPoint.Distance(list.Last()) > num)
                            {
                                list.Add(iS.StartPoint);
                            }
                        }
                        else
                        {
                            // The signs of these three DistanceToEntity values decide whether the
                            // intersection is recomputed. A value is treated as zero when its
                            // magnitude is below num.
                            double i = jh4.DistanceToEntity();
                            double num4 = jh3.DistanceToEntity();
                            double num5 = iS.DistanceToEntity();
                            if (Math.Abs(i) < num || Math.Abs(num4) < num)
                            {
                                if (Math.Abs(i) < num)
                                {
                                    // jh4 is near zero while iS and jh3 have opposite signs beyond
                                    // tolerance. The joint is then recomputed with a copy of jh3
                                    // whose end Z is set to its start Z.
                                    if ((num5 < 0.0 && num4 > num) || (num5 > 0.0 && num4 < 0.0 - num))
                                    {
                                        LineEdge jh5 = new LineEdge(jh3);
                                        jh5.EndPoint = new Point3D(jh5.EndPoint.X, jh5.EndPoint.Y, jh5.StartPoint.Z);
                                        iS = GeometryEntity.LineIntersect((GeometryEntity)jh4, (GeometryEntity)jh3, jh5);
                                    }
                                }
                                else if (Math.Abs(num4) < num && ((num5 < 0.0 && i > num) || (num5 > 0.0 && i < 0.0 - num)))
                                {
                                    LineEdge jh6 = new LineEdge(jh4);
                                    jh6.EndPoint = new Point3D(jh6.EndPoint.X, jh6.EndPoint.Y, jh6.StartPoint.Z);
                                    iS = GeometryEntity.LineIntersect((GeometryEntity)jh4, (GeometryEntity)jh3, jh6);
                                }
                            }
                            else if ((i > num && num4 > num) || (i < 0.0 - num && num4 < 0.0 - num))
                            {
                                // jh4 and jh3 share a sign here. The recompute happens only when
                                // iS and jh4 slope in opposite Z directions beyond tolerance and
                                // jh3's mid Z is above jh4's. The second branch is the mirror
                                // case, with jh3 and jh4 swapped.
                                if ((IsGreaterBeyondTolerance(iS.StartPoint.Z, iS.EndPoint.Z, num) && IsLessBeyondTolerance(jh4.StartPoint.Z, jh4.EndPoint.Z, num) && HasHigherMidZ((GeometryEntity)jh3, (GeometryEntity)jh4)) || (IsLessBeyondTolerance(iS.StartPoint.Z, iS.EndPoint.Z, num) && IsGreaterBeyondTolerance(jh4.StartPoint.Z, jh4.EndPoint.Z, num) && HasHigherMidZ((GeometryEntity)jh3, (GeometryEntity)jh4)))
                                {
                                    LineEdge jh7 = null;
                                    // The copy to flatten is jh4 when its value is larger in
                                    // magnitude, otherwise jh3; ties pick jh3.
                                    jh7 = ((!(Math.Abs(i) > Math.Abs(num4))) ? new LineEdge(jh3) : new LineEdge(jh4));
                                    jh7.EndPoint = new Point3D(jh7.EndPoint.X, jh7.EndPoint.Y, jh7.StartPoint.Z);
                                    iS = GeometryEntity.LineIntersect((GeometryEntity)jh4, (GeometryEntity)jh3, jh7);
                                }
                                else if ((IsLessBeyondTolerance(iS.StartPoint.Z, iS.EndPoint.Z, num) && IsGreaterBeyondTolerance(jh3.StartPoint.Z, jh3.EndPoint.Z, num) && HasHigherMidZ((GeometryEntity)jh4, (GeometryEntity)jh3)) || (IsGreaterBeyondTolerance(iS.StartPoint.Z, iS.EndPoint.Z, num) && IsLessBeyondTolerance(jh3.StartPoint.Z, jh3.EndPoint.Z, num) && HasHigherMidZ((GeometryEntity)jh4, (GeometryEntity)jh3)))
                                {
                                    LineEdge jh8 = null;
                                    jh8 = ((!(Math.Abs(i) > Math.Abs(num4))) ? new LineEdge(jh3) : new LineEdge(jh4));
                                    jh8.EndPoint = new Point3D(jh8.EndPoint.X, jh8.EndPoint.Y, jh8.StartPoint.Z);
                                    iS = GeometryEntity.LineIntersect((GeometryEntity)jh4, (GeometryEntity)jh3, jh8);
                                }
                            }
                            // A recompute can leave iS null, in which case this joint adds no
                            // point. Each endpoint is added only if it is more than num from the
                            // point just stored.
                            if (iS != null)
                            {
                                if (iS.ArcLength() < num)
                                {
                                    if (iS.StartPoint != (BasePoint3D)null && iS.StartPoint.Distance(list.Last()) > num)
                                    {
                                        list.Add(iS.StartPoint);
                                    }
                                }
                                else
                                {
                                    if (iS.StartPoint != (BasePoint3D)null && iS.StartPoint.Distance(list.Last()) > num)
                                    {
                                        list.Add(iS.StartPoint);
                                    }
                                    if (iS.EndPoint != (BasePoint3D)null && iS.EndPoint.Distance(list.Last()) > num)
                                    {
                                        list.Add(iS.EndPoint);
                                    }
                                }
                            }
                        }
                    }
                }
                // Set after every joint, whether or not a point was added, so the next joint
                // always uses this edge's offset end.
                basePoint = basePoint6;
            }
            // The closing point is added for SideKind.Front with any edges, or for SideKind.Back
            // with exactly one. With Back and several edges the list ends at the last joint.
            if ((parts.Count > 0 && O == SideKind.Front) || (parts.Count == 1 && O == SideKind.Back))
            {
                LineEdge jh9 = parts.Last();
                BaseDirection baseDirection6 = (BaseDirection)jh9.ComputeNormalizedDirection();
                if (baseDirection6 != baseDirection && baseDirection6 != (BaseDirection)new Direction(0.0, 0.0, -1.0))
                {
                    baseDirection2 = (BaseDirection)((BaseDirection)baseDirection6.CrossProduct(baseDirection)).NormalizedVector();
                }
                // The closing point uses the shifts left by the loop (the last size's shift).
                // Priority is: forced last-edge end when t is set, then constraintPoint unchanged,
                // then normalPoint offset, then the last edge's end offset.
                if (t)
                {
                    BaseDirection baseDirection7 = (BaseDirection)((BaseDirection)((BaseDirection)new Direction(baseDirection6.X, baseDirection6.Y, 0.0)).CrossProduct(baseDirection2)).NormalizedVector();
                    BasePoint3D basePoint8 = (BasePoint3D)(object)(jh9.EndPoint + baseDirection2 * num2 + baseDirection7 * num3);
                    if (basePoint8 != (BasePoint3D)null && basePoint8.Distance(list.Last()) > num)
                    {
                        list.Add(basePoint8);
                    }
                }
                else if (constraintPoint != (BasePoint3D)null)
                {
                    if (constraintPoint.Distance(list.Last()) > num)
                    {
                        list.Add(constraintPoint);
                    }
                }
                else if (normalPoint != (BasePoint3D)null)
                {
                    BaseDirection baseDirection8 = (BaseDirection)((BaseDirection)((BaseDirection)new Direction(baseDirection6.X, baseDirection6.Y, 0.0)).CrossProduct(baseDirection2)).NormalizedVector();
                    BasePoint3D basePoint9 = (BasePoint3D)(object)(normalPoint + baseDirection2 * num2 + baseDirection8 * num3);
                    if (basePoint9 != (BasePoint3D)null && basePoint9.Distance(list.Last()) > num)
                    {
                        list.Add(basePoint9);
                    }
                }
                else
                {
                    BaseDirection baseDirection9 = (BaseDirection)((BaseDirection)((BaseDirection)new Direction(baseDirection6.X, baseDirection6.Y, 0.0)).CrossProduct(baseDirection2)).NormalizedVector();
                    BasePoint3D basePoint10 = (BasePoint3D)(object)(jh9.EndPoint + baseDirection2 * num2 + baseDirection9 * num3);
                    if (basePoint10 != (BasePoint3D)null && basePoint10.Distance(list.Last()) > num)
                    {
                        list.Add(basePoint10);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Compares absolute values only. For example, (3, −3.005, 0.01) gives |3 − 3.005| = 0.005
        /// &lt; 0.01, so the result is true.
        /// </summary>
        public static bool AreEqualInMagnitude(double firstDim, double secondDim, double sizeF)
        {
            return Math.Abs(Math.Abs(firstDim) - Math.Abs(secondDim)) < sizeF;
        }

        /// <summary>
        /// Because equality is tested on magnitudes, (5, −5, 0.01) returns false even though 5 &gt;
        /// −5. The signed comparison applies only once the magnitudes differ by at least sizeF.
        /// </summary>
        public static bool IsGreaterBeyondTolerance(double firstDim, double secondDim, double sizeF)
        {
            return !AreEqualInMagnitude(firstDim, secondDim, sizeF) && firstDim > secondDim;
        }

        /// <summary>
        /// Mirror of IsGreaterBeyondTolerance, with the same magnitude-based equality test.
        /// </summary>
        public static bool IsLessBeyondTolerance(double firstDim, double secondDim, double sizeF)
        {
            return !AreEqualInMagnitude(firstDim, secondDim, sizeF) && firstDim < secondDim;
        }

        /// <summary>
        /// Compares the average of the start and end Z of each entity. Equal averages return false.
        /// </summary>
        public static bool HasHigherMidZ(GeometryEntity first, GeometryEntity second)
        {
            if ((first.StartPoint.Z + first.EndPoint.Z) * 0.5 > (second.StartPoint.Z + second.EndPoint.Z) * 0.5)
            {
                return true;
            }
            return false;
        }
    }
}
