/*
 * Static helpers for T-FLEX 3D geometry. They find the bounding-box center of points, extrude a
 * prism body from point pairs (wire, then trimmed planar sheet, then extrusion), and measure the
 * signed rotation of a fragment's target LCS. They also build an arrow decoration as a line plus
 * tip point, fit a rectangle around edges projected onto a sketch plane, and chain loose edges
 * into an ordered path with a closed flag. The methods share no state; BuildExtrudedBody calls
 * GetBoundsCenter to place its profile, and ChainEdges removes the edges it uses from the caller's
 * list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using a;
using Localization2;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;


namespace App.Config
{
    public static class GeometryHelpers
    {
        /// <summary>
        /// Returns the center of the axis-aligned bounding box of the points, for example (0,0,0)
        /// and (4,2,6) give (2,1,3). A null list throws, and with an empty list the sentinels are
        /// never replaced, so the result is not a real center.
        /// </summary>
        public static TFlex.Model.Model3D.Geometry.Point3D GetBoundsCenter(List<TFlex.Model.Model3D.Geometry.Point3D> LS_points)
        {
            // Min and max start at opposite extremes so that the first point replaces both.
            double minX = Double.MaxValue, minY = Double.MaxValue, minZ = Double.MaxValue;
            double maxX = Double.MinValue, maxY = Double.MinValue, maxZ = Double.MinValue;
            Point3D point = new Point3D(0, 0, 0);

            // The first pass collects the minimum coordinates and the second pass the maximums.
            LS_points.ForEach(rp => { if (minX > rp.X) minX = rp.X; if (minY > rp.Y) minY = rp.Y; if (minZ > rp.Z) minZ = rp.Z; });
            LS_points.ForEach(rp => { if (maxX < rp.X) maxX = rp.X; if (maxY < rp.Y) maxY = rp.Y; if (maxZ < rp.Z) maxZ = rp.Z; });

            // Each coordinate is min plus half the span, the midpoint on that axis; for X from 0
            // to 4 this is 0 + 4/2 = 2.
            point = new Point3D(minX + (maxX - minX) / 2, minY + (maxY - minY) / 2, minZ + (maxZ - minZ) / 2);

            return point;
        }

        /// <summary>
        /// Функция строит фрагмент, который является прямой призмой. В качестве результата выдается body призмы.
        /// </summary>
        /// <param name="LS_points">Список точек, которые будут соединены отрезками. От каждой точки отсчитывается длина вытягивания</param>
        /// <param name="fragment">Фрагмент, в котором строится призма</param>
        /// <param name="firstpoint">Точка, которая будет являться центром плоскости, на котрой построятся координаты</param>
        /// <param name="length">Длина вытягивания</param>
        /// <param name="point">Точка, с которой будет связана призма</param>
        public static TFlex.Model.Model3D.Geometry.Body BuildExtrudedBody(List<TFlex.Model.Model3D.Geometry.Point3D> LS_points, ProxyObject3D fragment, TFlex.Model.Model3D.Geometry.Point3D firstpoint, double length, TFlex.Model.Model3D.Geometry.Point3D point)
        {
            //Собираем сегменты для генератора
            List<WireFromCurvesGenerator.Segment> LS_segments = new List<WireFromCurvesGenerator.Segment>();
            // Segment ids start here and go up by one per segment; the loop and the lump take the
            // next two free ids, so three segments use 100000000..100000002, the loop 100000003
            // and the lump 100000004.
            int ID_segment = 100000000;

            // Points are taken in pairs (0,1), (2,3) and so on, each pair one segment; with five
            // points the last point is ignored.
            for (int ID1 = 1; ID1 < LS_points.Count; ID1 = ID1 + 2)
            {
                int ID2 = ID1 - 1;
                TFlex.Model.Model3D.Geometry.Point3D point2 = LS_points[ID1];
                TFlex.Model.Model3D.Geometry.Point3D point1 = LS_points[ID2];
                // The direction runs from the even-index point to the odd-index point of the pair.
                TFlex.Model.Model3D.Geometry.Direction dir = new TFlex.Model.Model3D.Geometry.Direction(point2 - point1);
                // The segment is a line through the pair's first point along that direction,
                // limited to the interval between the two points, tagged with the current id.
                TFlex.Model.Model3D.Geometry.WireFromCurvesGenerator.Segment segment = new TFlex.Model.Model3D.Geometry.WireFromCurvesGenerator.Segment(
                    new LineCurve(new Axis(LS_points[ID2], dir.NormalizedVector())), 
                    new LineCurve(new Axis(LS_points[ID2], dir.NormalizedVector())).Interval(point1, point2), 
                    (uint)ID_segment);
                LS_segments.Add(segment);
                ID_segment++;
            }

             // The generator joins all segments into wires in the given fragment.
             TFlex.Model.Model3D.Geometry.WireFromCurvesGenerator wireGenerator = new TFlex.Model.Model3D.Geometry.WireFromCurvesGenerator(fragment, LS_segments.ToArray());

            // If the wire cannot be built the method returns null, and only the first resulting
            // wire is used as the profile.
            if (wireGenerator.Run() == false || wireGenerator.Result.Length == 0) return null;

            // A single-loop lump built from that wire is the boundary that trims the plane
            // surface.
            TFlex.Model.Model3D.Geometry.SheetFromTrimmedSurface.Lump lump = new TFlex.Model.Model3D.Geometry.SheetFromTrimmedSurface.Lump(new TFlex.Model.Model3D.Geometry.SheetFromTrimmedSurface.Lump.Loop[] 
            {  
                new TFlex.Model.Model3D.Geometry.SheetFromTrimmedSurface.Lump.Loop(wireGenerator.Result[0], (uint)ID_segment)
            }, (uint)ID_segment + 1);

            // The offset from the points' bounds center to the target point moves the plane
            // origin, so the profile's center lands on `point`; for center (2,1,0) and point
            // (10,10,0), firstpoint is shifted by (8,9,0).
            Point3D centerPoint = GetBoundsCenter(LS_points);

            Direction dirPoint = point - centerPoint;

            firstpoint = firstpoint + dirPoint;

            // The plane is built from the fixed global Z and X directions, so the profile always
            // lies in a plane of that orientation whatever the input points are.
            TFlex.Model.Model3D.Geometry.PlaneSurface planeSurface = new TFlex.Model.Model3D.Geometry.PlaneSurface(
                new TFlex.Model.Model3D.Geometry.Plane(firstpoint, new Direction(0, 0, 1), new Direction(1, 0, 0))
                );

            TFlex.Model.Model3D.Geometry.SheetFromTrimmedSurface sheetFromTrimmed = new TFlex.Model.Model3D.Geometry.SheetFromTrimmedSurface(fragment, planeSurface, new TFlex.Model.Model3D.Geometry.SheetFromTrimmedSurface.Lump[] { lump });

            // A failed or empty trimming returns null, so callers must handle a missing body.
            if (sheetFromTrimmed.Run() == false || sheetFromTrimmed.Result.Length == 0) return null;

            // The sheet is extruded along global +Z by `length`, and the first resulting body is
            // returned.
            TFlex.Model.Model3D.Geometry.ExtrudeGenerator extrudeBody = new TFlex.Model.Model3D.Geometry.ExtrudeGenerator(fragment, new TFlex.Model.Model3D.Geometry.Direction(0, 0, 1), sheetFromTrimmed.Result[0], length, 0);

            if (extrudeBody.Run() == false || extrudeBody.Result.Length == 0) return null;

            return extrudeBody.Result[0];
        }

        /// <summary>
        /// Функция для определения угла поворота целевой ЛСК фрагмента относительно заданного направления
        /// </summary>
        /// <param name="fragment">Фрагмент, для целевой ЛСК которого определяется угол</param>
        /// <param name="TargetDirection">Направление, относительно которого определяется угол</param>
        public static double GetTargetRotation(Fragment3D fragment, Direction TargetDirection)
        {
            // Stays 0 when the fragment has no target LCS.
            double k1 = 0;

            if (fragment.TargetLCS != null)
            {
                LCS targetLCS1 = fragment.TargetLCS;
                // A point one unit of TargetDirection away from the LCS origin turns the direction
                // into a point that can be projected.
                Point3D targetPoint1 = targetLCS1.Geometry.Origin + TargetDirection;
                // Projecting onto the LCS YZ plane drops the direction's X component, leaving a
                // vector in the plane of rotation about the LCS X axis.
                Direction dirToPlaneYZ1 = targetLCS1.Geometry.PlaneYZ.PointProjection(targetPoint1) - targetLCS1.Geometry.Origin;
                // The cosine to the LCS Y axis only decides the sign of the angle.
                double k2 = VectorMath.GetCosine(dirToPlaneYZ1, new Direction(targetLCS1.Geometry.DirectionY));
                // The magnitude is the angle from the LCS Z axis to the projected vector.
                double k3 = VectorMath.AngleBetween(new Direction(targetLCS1.Geometry.DirectionZ), dirToPlaneYZ1, true);
                // When the projection leans toward negative Y the angle is negated, so rotations
                // on either side of Z are told apart; the small tolerance keeps a vector lying
                // almost on Z from flipping sign.
                if (k2 < -0.000001) k3 *= -1;

                k1 = k3;
            }

            return k1;
        }

        /// <summary>
        /// Построить стреку-определитель для определения внутренней или внешней плоскости
        /// </summary>
        /// <param name="tDirection">Направление определителя</param>
        /// <param name="tPoint3D">Позиция определителя</param>
        /// <param name="lineSize">Длина определителя</param>
        /// <param name="col">Цвет определителя</param>
        /// <param name="lineWidth">Ширина линии определителя</param>
        /// <param name="pointSize">Размер стрелочки определителя</param>
        public static List<Decoration> CreateArrowDecorations(BaseDirection tDirection, BasePoint3D tPoint3D, double lineSize, Color col, float lineWidth = 1f, float pointSize = 2f)
        {
            // If any coordinate of the direction or position is NaN, the list is returned empty
            // and nothing is drawn.
            List<Decoration> decorations = new List<Decoration>();

            if (!Double.IsNaN(tDirection.X) && !Double.IsNaN(tDirection.Y) && !Double.IsNaN(tDirection.Z)
                 && !Double.IsNaN(tPoint3D.X) && !Double.IsNaN(tPoint3D.Y) && !Double.IsNaN(tPoint3D.Z))
            {
                // The line runs from the position to position + direction × lineSize × the active
                // document's unit-to-meter factor, and a new GUID in the name makes each
                // decoration name unique.
                DecorationLine dead_line12 = new DecorationLine(ResourceStrings.DecorationLineName() + Guid.NewGuid().ToString(), (FloatVector)tPoint3D, (FloatVector)(BasePoint3D)(tPoint3D + (BaseDirection)(tDirection * lineSize * UnitScale.GetUnitToMeter(TFlex.Application.ActiveDocument))));
                // The point sits on the same end point as the line, forming the arrow tip.
                DecorationPoint dead_point1 = new DecorationPoint(ResourceStrings.DecorationPointName() + Guid.NewGuid().ToString(), (FloatVector)(BasePoint3D)(tPoint3D + (BaseDirection)(tDirection * lineSize * UnitScale.GetUnitToMeter(TFlex.Application.ActiveDocument))), pointSize);

                // Only the line takes the width, while the point's size comes from pointSize in
                // its constructor.
                dead_line12.Color = col;
                dead_line12.LineWidth = lineWidth;
                dead_point1.Color = col;

                decorations.Add(dead_line12);
                decorations.Add(dead_point1);
            }

            return decorations;
        }

        /// <summary>
        /// Функция для получения граней параллелепипеда(прямоугольника) для профиля
        /// </summary>
        /// <param name="lS_Edges">Список гарней, по которым построится профиль</param>
        /// <param name="sketchPlane">Плоскость, на которой будет строится параллелпипед(прямоугольник)</param>
        public static List<Pair<BaseInterval, LineCurve>> GetBoundingRectangleEdges(List<BaseEdge> lS_Edges, Geometry2.SketchPlane sketchPlane)
        {
            // Each returned pair is a parameter interval from 0 to the side length plus the line
            // curve of one side.
            List<Pair<BaseInterval, LineCurve>> LS_edges = new List<Pair<TFlex.Model.Model3D.Geometry.BaseInterval, LineCurve>>();

            // Sentinels for the 2D extent; if no ModelEdge yields an extreme point they stay in
            // place and the corners are not a real rectangle.
            double minX = Double.MaxValue, minY = Double.MaxValue;
            double maxX = Double.MinValue, maxY = Double.MinValue;

            //Находим минимальные и максимальные координаты точек в списке
            foreach (BaseEdge LS_edge in lS_Edges)
            {
                // Edges that are not ModelEdge do not affect the rectangle.
                ModelEdge e = LS_edge as ModelEdge;
                if (e != null)
                {
                    // Extreme points are looked up in the four in-plane directions +X, +Y, −X and
                    // −Y, and each one found is converted to sketch coordinates and widens the
                    // min/max extent.
                    TFlex.Model.Model3D.Geometry.Point3D point = e.FindExtreme(sketchPlane.XAxis, sketchPlane.YAxis, sketchPlane.Normal);
                    if (point != null)
                    {
                        TFlex.Drawing.Point p1 = sketchPlane.ToPoint2D(point);
                        if (p1.X < minX) minX = p1.X;
                        if (p1.Y < minY) minY = p1.Y;

                        if (p1.X > maxX) maxX = p1.X;
                        if (p1.Y > maxY) maxY = p1.Y;
                    }

                    TFlex.Model.Model3D.Geometry.Point3D point1 = e.FindExtreme(sketchPlane.YAxis, sketchPlane.XAxis, sketchPlane.Normal);
                    if (point1 != null)
                    {
                        TFlex.Drawing.Point p1 = sketchPlane.ToPoint2D(point1);
                        if (p1.X < minX) minX = p1.X;
                        if (p1.Y < minY) minY = p1.Y;

                        if (p1.X > maxX) maxX = p1.X;
                        if (p1.Y > maxY) maxY = p1.Y;
                    }

                    TFlex.Model.Model3D.Geometry.Point3D point2 = e.FindExtreme(sketchPlane.XAxis * -1, sketchPlane.YAxis, sketchPlane.Normal);
                    if (point2 != null)
                    {
                        TFlex.Drawing.Point p1 = sketchPlane.ToPoint2D(point2);
                        if (p1.X < minX) minX = p1.X;
                        if (p1.Y < minY) minY = p1.Y;

                        if (p1.X > maxX) maxX = p1.X;
                        if (p1.Y > maxY) maxY = p1.Y;
                    }

                    TFlex.Model.Model3D.Geometry.Point3D point3 = e.FindExtreme(sketchPlane.YAxis * -1, sketchPlane.XAxis, sketchPlane.Normal);
                    if (point3 != null)
                    {
                        TFlex.Drawing.Point p1 = sketchPlane.ToPoint2D(point3);
                        if (p1.X < minX) minX = p1.X;
                        if (p1.Y < minY) minY = p1.Y;

                        if (p1.X > maxX) maxX = p1.X;
                        if (p1.Y > maxY) maxY = p1.Y;
                    }
                }
            }

            // The corners go top-left, top-right, bottom-right, bottom-left in sketch coordinates
            // and are mapped back to 3D. For an extent X 0..10 and Y 0..5 they are (0,5), (10,5),
            // (10,0), (0,0), and the side lengths are 10, 5, 10, 5.
            Point3D point13 = sketchPlane.ToPoint3D(new TFlex.Drawing.Point(minX, maxY));
            Point3D point14 = sketchPlane.ToPoint3D(new TFlex.Drawing.Point(maxX, maxY));
            Point3D point15 = sketchPlane.ToPoint3D(new TFlex.Drawing.Point(maxX, minY));
            Point3D point16 = sketchPlane.ToPoint3D(new TFlex.Drawing.Point(minX, minY));

            // Each side starts at one corner and points to the next with a normalized direction,
            // so the interval from 0 to the corner distance covers exactly that side.
            LineCurve lineCurve16 = new LineCurve(
                new Axis(point13,
                new Direction(point14 - point13).NormalizedVector()));
            LineCurve lineCurve17 = new LineCurve(
                new Axis(point14,
                new Direction(point15 - point14).NormalizedVector()));
            LineCurve lineCurve18 = new LineCurve(
                new Axis(point15,
                new Direction(point16 - point15).NormalizedVector()));
            LineCurve lineCurve19 = new LineCurve(
                new Axis(point16,
                new Direction(point13 - point16).NormalizedVector()));

            LS_edges.Clear();

            LS_edges.Add(new Pair<BaseInterval, LineCurve>(new Interval(0, point13.Distance(point14)), lineCurve16));
            LS_edges.Add(new Pair<BaseInterval, LineCurve>(new Interval(0, point14.Distance(point15)), lineCurve17));
            LS_edges.Add(new Pair<BaseInterval, LineCurve>(new Interval(0, point15.Distance(point16)), lineCurve18));
            LS_edges.Add(new Pair<BaseInterval, LineCurve>(new Interval(0, point16.Distance(point13)), lineCurve19));

            return LS_edges;
        }

        /// <summary>
        /// Key reports whether the chain closes on itself, and each Value entry holds a reversed
        /// flag with an edge in chain order. Edges that get chained are removed from LS_notSort,
        /// and edges that never connect stay in it.
        /// </summary>
        public static Pair<bool, List<Pair<bool, BaseEdge>>> ChainEdges(List<BaseEdge> LS_notSort, double accuracy = 0.000001)
        {
            Pair<bool, List<Pair<bool, BaseEdge>>> returnResult = new Pair<bool, List<Pair<bool, BaseEdge>>>();
            returnResult.Value = new List<Pair<bool, BaseEdge>>();
            returnResult.Key = false;

            // `first` is the free end the chain grows from, and `last` is the start point of the
            // first edge, used to check closure.
            Point3D first = null;
            Point3D last = null;

            if (LS_notSort.Count > 1)
            {
                // Each time an edge is taken, i is set to -1, so the scan restarts from index 0 of
                // the shortened list.
                for (int i = 0; i < LS_notSort.Count; i++)
                {
                    BaseEdge rp = LS_notSort[i];
                    Point3D s = rp.Curve.Eval(rp.Interval.Start);
                    Point3D e = rp.Curve.Eval(rp.Interval.End);
                    // An edge at the last index of the remaining list goes to the second branch,
                    // which also computes the closed flag; once one edge is left it is always
                    // handled there.
                    if (i < LS_notSort.Count - 1 && LS_notSort.Count > 1)
                    {
                        if (first == null)
                        {
                            // The first edge is kept in its own direction, so the chain runs from
                            // its start (`last`) to its end (`first`).
                            first = e; last = s;
                            returnResult.Value.Add(new Pair<bool, BaseEdge>(false, rp));
                            LS_notSort.RemoveAt(i);
                            i = -1;
                        }
                        else
                        {
                            //Если первые точки совпадают, то добавлем вторую точку
                            if (s.Distance(first) <= accuracy)
                            {
                                // The edge's start meets the free end, so it is added forward and
                                // its end becomes the new free end.
                                first = e;
                                returnResult.Value.Add(new Pair<bool, BaseEdge>(false, rp));
                                LS_notSort.RemoveAt(i);
                                i = -1;
                            }
                            else if (e.Distance(first) <= accuracy)
                            {
                                // The edge's end meets the free end, so it is added reversed (flag
                                // true) and its start becomes the new free end.
                                first = s;
                                returnResult.Value.Add(new Pair<bool, BaseEdge>(true, rp));
                                LS_notSort.RemoveAt(i);
                                i = -1;
                            }
                        }
                    }
                    else if (first != null)
                    {
                        // Key becomes true when the edge's other end reaches `last`. For A(P0→P1),
                        // B(P1→P2), C(P2→P0): A sets first=P1 and last=P0, B moves first to P2,
                        // and C's end meets P0, so Key is true.
                        if (s.Distance(first) <= accuracy) { returnResult.Key = (e.Distance(last) <= accuracy); returnResult.Value.Add(new Pair<bool, BaseEdge>(false, rp)); LS_notSort.RemoveAt(i); first = e; i = -1; }
                        else if (e.Distance(first) <= accuracy) { returnResult.Key = (s.Distance(last) <= accuracy); returnResult.Value.Add(new Pair<bool, BaseEdge>(true, rp)); LS_notSort.RemoveAt(i); first = s; i = -1; }
                    }
                }
            }
            else if (LS_notSort.Count == 1)
            {
                // A single edge counts as a closed chain only if it is a circle or an ellipse; any
                // other single edge, or an empty list, gives an empty chain with Key false.
                if (LS_notSort[0].Curve is CircleCurve)
                {
                    returnResult.Value.Add(new Pair<bool, BaseEdge>(false, LS_notSort[0]));
                    returnResult.Key = true;
                }
                else if (LS_notSort[0].Curve is EllipseCurve)
                {
                    returnResult.Value.Add(new Pair<bool, BaseEdge>(false, LS_notSort[0]));
                    returnResult.Key = true;
                }
            }

            return returnResult;
        }
    }
}
