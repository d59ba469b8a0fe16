/*
 * Turns loose 2D segments into profile contours. FromOutlines or FromWorkplane reads a page's
 * lines, circle arcs and ellipse arcs, converts them into segment objects and queues them with
 * Add. CreateOutlines then runs BuildContours. BuildContours calls SplitIntoChains to link
 * segments end to end within a tolerance, marks the chain with the winning bounding box as Tagged
 * and the rest as Hollow, and appends a four-edge rectangular frame of kind Empty around the
 * tagged one. The segment list is the only state and it persists across calls, and SplitIntoChains
 * sets each linked segment's Reversed flag as it goes.
 */
using GeometryTools;
namespace Geometry2
{
    using System;
    using System.Collections.Generic;
    using TFlex;
    using TFlex.Drawing;
    using TFlex.Model;
    using TFlex.Model.Model2D;
    using TFlex.Model.Model3D;
    using Shapes;
    using SegmentOutline = Shapes.SegmentOutline;
    using Point = TFlex.Drawing.Point;
    using Point2D = Geometry.Point2D;
    using Tolerances = Core.Tolerances;

    /// <summary>
    /// Collects segments, joins them into contours and builds the frame around the largest contour
    /// </summary>
    public class ProfileBuilder
    {
        /// <summary>
        /// Segments in the order they were added. The first one seeds the first chain, and list
        /// order decides which candidate wins when several touch the same free end.
        /// </summary>
        private List<Segment> segments = new List<Segment>();

        public ProfileBuilder()
        {
        }

        /// <summary>
        /// Appends without checks, so duplicates are stored as given and each copy is chained
        /// separately.
        /// </summary>
        public void Add(Segment segment)
        {
            segments.Add(segment);
        }

        /// <summary>
        /// Returns contours keyed 0, 1, 2, … in the order they are created. With no segments there
        /// are no chains and the result is empty.
        /// </summary>
        private Dictionary<int, Contour> BuildContours(double tolerance)
        {
            Dictionary<int, Contour> dictionary;
            dictionary = new Dictionary<int, Contour>();

            Dictionary<int, Dictionary<int, Segment>> chains = SplitIntoChains(tolerance);

            // The best width and height so far start at zero, and num holds the key of the chosen
            // chain, with -1 meaning none yet.
            double edgeWidth = 0.0;
            double edgeHeight = 0.0;
            int num = -1;
            foreach (KeyValuePair<int, Dictionary<int, Segment>> item in chains)
            {
                // These keep a running minimum of Left and Bottom and a maximum of Right and Top
                // over every segment in the chain, giving the chain's bounding box. Starting at
                // the extreme doubles lets the first segment set all four.
                double num2 = double.MaxValue;
                double num3 = double.MaxValue;
                double num4 = double.MinValue;
                double num5 = double.MinValue;
                foreach (KeyValuePair<int, Segment> item2 in item.Value)
                {
                    num2 = (num2 > item2.Value.Bounds().Left ? item2.Value.Bounds().Left : num2);
                    num3 = (num3 > item2.Value.Bounds().Bottom ? item2.Value.Bounds().Bottom : num3);
                    num4 = (num4 < item2.Value.Bounds().Right ? item2.Value.Bounds().Right : num4);
                    num5 = (num5 < item2.Value.Bounds().Top ? item2.Value.Bounds().Top : num5);
                }

                double num6 = num4 - num2;
                double num7 = num5 - num3;
                // A chain replaces the current best only if it is at least as wide and at least as
                // tall, so the winner is not simply the largest area. After a 10 x 5 chain, a 12 x
                // 4 chain is skipped because 4 < 5. Ties go to the later chain because of >=, and
                // the first chain qualifies whenever its width and height are not negative.
                if (num6 >= edgeWidth && num7 >= edgeHeight)
                {
                    edgeWidth = num6;
                    edgeHeight = num7;
                    num = item.Key;
                }
            }
            // This second pass turns each chain into a contour. It must follow the first loop
            // because the tagged key is only known once every chain has been measured.
            foreach (KeyValuePair<int, Dictionary<int, Segment>> item3 in chains)
            {
                Contour.ContourKind kind;
                kind = Contour.ContourKind.Hollow;
                if (item3.Key == num)
                {
                    kind = Contour.ContourKind.Tagged;
                }

                Contour contour;
                contour = new Contour(kind, item3.Value);
                // The key is the current count, so keys stay consecutive even though the frame is
                // inserted between chains.
                dictionary.Add(dictionary.Count, contour);
                // The frame is added right after the tagged contour, so its key is the tagged
                // contour's key plus one.
                if (item3.Key == num)
                {
                    Vector2D startPoint;
                    // The four edges come from contour.Bounds(): bottom edge left to right, right
                    // side bottom to top, top edge right to left, then left side top to bottom.
                    // Each edge starts where the previous one ends, so the frame is one closed
                    // loop.
                    startPoint = (Vector2D)new Point(contour.Bounds().Left, contour.Bounds().Bottom);
                    Vector2D pt;
                    pt = (Vector2D)new Point(contour.Bounds().Right, contour.Bounds().Bottom);

                    SegmentOutline lineGeometry;
                    lineGeometry = new SegmentOutline(startPoint, pt);

                    Vector2D startPoint2;
                    startPoint2 = (Vector2D)new Point(contour.Bounds().Right, contour.Bounds().Bottom);
                    Vector2D pt2;
                    pt2 = (Vector2D)new Point(contour.Bounds().Right, contour.Bounds().Top);

                    SegmentOutline lineGeometry2;
                    lineGeometry2 = new SegmentOutline(startPoint2, pt2);

                    Vector2D startPoint3;
                    startPoint3 = (Vector2D)new Point(contour.Bounds().Right, contour.Bounds().Top);
                    Vector2D pt3;
                    pt3 = (Vector2D)new Point(contour.Bounds().Left, contour.Bounds().Top);

                    SegmentOutline lineGeometry3;
                    lineGeometry3 = new SegmentOutline(startPoint3, pt3);

                    Vector2D startPoint4;
                    startPoint4 = (Vector2D)new Point(contour.Bounds().Left, contour.Bounds().Top);
                    Vector2D pt4;
                    pt4 = (Vector2D)new Point(contour.Bounds().Left, contour.Bounds().Bottom);

                    SegmentOutline lineGeometry4;
                    lineGeometry4 = new SegmentOutline(startPoint4, pt4);

                    Dictionary<int, Segment> dictionary2;
                    dictionary2 = new Dictionary<int, Segment>();
                    dictionary2.Add(0, lineGeometry);
                    dictionary2.Add(1, lineGeometry2);
                    dictionary2.Add(2, lineGeometry3);
                    dictionary2.Add(3, lineGeometry4);
                    Contour value;
                    // Empty marks the frame. ProfileCollection looks for this kind to answer
                    // Maximum and Minimum and to leave the frame out of outlines unless asked.
                    value = new Contour(Contour.ContourKind.Empty, dictionary2);
                    dictionary.Add(dictionary.Count, value);
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Join the segments into contours and add the frame
        /// </summary>
        /// <returns>Contours and frame of the profile</returns>
        public virtual ProfileCollection CreateOutlines()
        {
            Dictionary<int, Contour> pWDModel;
            // Endpoints closer than Tolerances.GestreckteStrecke count as touching.
            pWDModel = BuildContours(Tolerances.GestreckteStrecke);
            // Uses the internal constructor, which keeps this dictionary instead of copying it.
            return new ProfileCollection(pWDModel);
        }

        /// <summary>
        /// Join the segments into contours and add the frame, as the given profile type
        /// </summary>
        public virtual T CreateOutlines<T>() where T : ProfileCollection
        {
            Dictionary<int, Contour> dictionary;
            dictionary = BuildContours(Tolerances.GestreckteStrecke);
            // Activator.CreateInstance with arguments binds only public constructors. T therefore
            // needs a public constructor taking Dictionary<int, Contour>, or a
            // MissingMethodException is thrown.
            return (T)Activator.CreateInstance(typeof(T), dictionary);
        }

        /// <summary>
        /// Split the segments into chains of segments that touch end to end
        /// </summary>
        /// <param name="tolerance">Tolerance</param>
        /// <returns>Chains of segments</returns>
        private Dictionary<int, Dictionary<int, Segment>> SplitIntoChains(double tolerance = 0.0000001)
        {
            // Chaining is greedy and a chain grows only at its tail: each pass takes the first
            // remaining segment whose end lies within tolerance of the tail's free end. When none
            // does, the chain is closed and the next leftover starts a new one. Example with A
            // (0,0)-(1,0), B (1,1)-(1,0), C (1,1)-(0,1): A is taken forward and B meets it end to
            // end, so B is taken reversed. Then C's start meets B's start, so C is taken forward.
            Dictionary<int, Dictionary<int, Segment>> dictionary;
            dictionary = new Dictionary<int, Dictionary<int, Segment>>();
            // With no segments the result is empty.
            if (segments.Count >= 1)
            {
                List<Segment> list;
                list = new List<Segment>();
                Dictionary<int, Segment> dictionary2;
                dictionary2 = new Dictionary<int, Segment>();
                // This working copy leaves the builder's own list intact, but the segments
                // themselves are shared and their Reversed flags get changed.
                list.AddRange(segments);
                Segment current;
                current = segments[0];
                dictionary2.Add(dictionary2.Count, current);
                current.Reversed(false);
                list.RemoveAt(0);
                bool flag;
                // flag is true when the tail segment was taken reversed, so its free end is its
                // Start rather than its End.
                flag = false;
                while (list.Count > 0)
                {
                    bool flag2;
                    // flag2 records whether this pass attached anything.
                    flag2 = false;

                    for (int i = 0; i < list.Count; i++)
                    {
                        // When the tail was taken forward, its End is compared with each
                        // candidate's Start and then with the candidate's End.
                        if (!flag)
                        {
                            if (GeometryMath.DistanceTo(current.End(), list[i].Start()) < tolerance)
                            {
                                current = list[i];
                                dictionary2.Add(dictionary2.Count, list[i]);
                                list.RemoveAt(i);
                                flag = false;
                                current.Reversed(false);
                                flag2 = true;
                                break;
                            }

                            // While the tail is forward, a candidate that fails both End checks is
                            // skipped here. The Start checks below therefore run only for a
                            // reversed tail.
                            if (!(GeometryMath.DistanceTo(current.End(), list[i].End()) < tolerance))
                            {
                                continue;
                            }

                            current = list[i];
                            // A candidate joined by its End is traversed backward, and Shaded
                            // segments also get Visible(true). SegmentOutline reports Wireframe,
                            // so lines never take this branch.
                            if (current.Type() == ViewMode.Shaded)
                            {
                                current.Visible(true);
                            }

                            dictionary2.Add(dictionary2.Count, list[i]);
                            list.RemoveAt(i);
                            flag = true;
                            current.Reversed(true);
                            flag2 = true;
                            break;
                        }

                        // For a reversed tail the free end is its Start, and a candidate starting
                        // there is taken forward.
                        if (GeometryMath.DistanceTo(current.Start(), list[i].Start()) < tolerance)
                        {
                            current = list[i];
                            dictionary2.Add(dictionary2.Count, list[i]);
                            list.RemoveAt(i);
                            flag = false;
                            current.Reversed(false);
                            flag2 = true;
                            break;
                        }

                        // A candidate ending at the reversed tail's Start is taken reversed as
                        // well.
                        if (GeometryMath.DistanceTo(current.Start(), list[i].End()) < tolerance)
                        {
                            current = list[i];
                            if (current.Type() == ViewMode.Shaded)
                            {
                                current.Visible(true);
                            }

                            dictionary2.Add(dictionary2.Count, list[i]);
                            list.RemoveAt(i);
                            flag = true;
                            current.Reversed(true);
                            flag2 = true;
                            break;
                        }
                    }

                    // Something was attached, so the remaining list is rescanned from index 0
                    // against the new tail.
                    if (flag2)
                    {
                        continue;
                    }

                    // No candidate touches the tail, so this chain is closed and the next one is
                    // seeded from the first leftover segment, treated as forward.
                    dictionary.Add(dictionary.Count, dictionary2);
                    dictionary2 = new Dictionary<int, Segment>();
                    current = list[0];
                    dictionary2.Add(dictionary2.Count, current);
                    list.RemoveAt(0);
                    flag = false;
                }

                // The last open chain is stored once the list runs out, and a chain may hold a
                // single segment.
                dictionary.Add(dictionary.Count, dictionary2);
            }

            return dictionary;
        }

        /// <summary>
        /// Build the profile from the outlines of a page
        /// </summary>
        public static ProfileCollection FromOutlines(Document pDocument, Page pCurPage, ICollection<Outline> pOutlines = null)
        {
            ProfileBuilder builder;
            builder = new ProfileBuilder();

            List<Outline> curOutlineList;
            curOutlineList = new List<Outline>();

            // Without an explicit collection, every outline of the document is considered.
            if (pOutlines is null)
            {
                pOutlines = pDocument.GetOutlines();
            }

            // The ellipse points live outside the loop, but each ellipse reassigns all five before
            // they are used.
            Point pointFrom = default(Point);
            Point pointTo = default(Point);
            Point point7 = default(Point);
            Point point4Mid = default(Point);
            Point point5Mid = default(Point);

            foreach (Outline item in pOutlines)
            {
                // Only outlines on pCurPage, compared by ObjectId, are used. Geometry other than
                // lines, circle arcs and ellipse arcs is passed over.
                if (item.Page.ObjectId != pCurPage.ObjectId)
                {
                    continue;
                }

                curOutlineList.Add(item);
                if (item.GeometryType == ObjectGeometryType.Line)
                {
                    ObjectGeometry geometry;
                    geometry = item.Geometry;
                    LineGeometry lineGeometry;
                    lineGeometry = (geometry is LineGeometry) ? (geometry as LineGeometry) : null;

                    Vector2D start;
                    // The line keeps its stored direction, (X1, Y1) as Start and (X2, Y2) as End,
                    // which the end-to-end matching in SplitIntoChains depends on.
                    start = (Vector2D)new Point(lineGeometry.X1, lineGeometry.Y1);
                    Vector2D end;
                    end = (Vector2D)new Point(lineGeometry.X2, lineGeometry.Y2);

                    SegmentOutline line2D;
                    line2D = new SegmentOutline(start, end);
                    builder.Add(line2D);
                }
                else if (item.Geometry is CircleArcGeometry)
                {
                    ObjectGeometry geometry;
                    geometry = item.Geometry;
                    CircleArcGeometry circleArcGeometry;
                    circleArcGeometry = (geometry is CircleArcGeometry) ? (geometry as CircleArcGeometry) : null;

                    double from = 0.0;
                    double fromY = 0.0;
                    double to = 0.0;
                    double toY = 0.0;
                    double midX = 0.0;
                    double midY = 0.0;
                    // Three points are read, but the middle one is discarded and the arc is built
                    // from start, end and center.
                    circleArcGeometry.GetThreePoints(out from, out fromY, out midX, out midY, out to,
                        out toY);


                    Point start;
                    start = new Point(from, fromY);
                    Point end;
                    end = new Point(to, toY);
                    Point center;
                    center = new Point(circleArcGeometry.CenterX, circleArcGeometry.CenterY);
                    Shapes.Arc arcroundGeo;
                    arcroundGeo = new Shapes.Arc(start, end, center);

                    builder.Add(arcroundGeo);
                }
                else if (item.Geometry is EllipseArcGeometry)
                {
                    ObjectGeometry geometry;
                    // Point data is read from ModelGeometry, while the type test above uses
                    // Geometry.
                    geometry = item.ModelGeometry;
                    EllipseArcGeometry ellipseArcGeometry;
                    ellipseArcGeometry = (geometry is EllipseArcGeometry) ? (geometry as EllipseArcGeometry) : null;

                    // point7 is the fallback third point. It is replaced by the Start point when
                    // that differs from both the (X1, Y1) and (X2, Y2) points, otherwise by the
                    // End point under the same test. If both coincide with one of them, point7
                    // keeps this value. Distances are compared with > 0, so only an exact match
                    // counts as equal.
                    point7 = new Point(ellipseArcGeometry.StartX, ellipseArcGeometry.EndY);
                    pointTo = new Point(ellipseArcGeometry.X1, ellipseArcGeometry.Y1);

                    pointFrom = new Point(ellipseArcGeometry.X2, ellipseArcGeometry.Y2);

                    point5Mid = new Point(ellipseArcGeometry.StartX, ellipseArcGeometry.StartY);

                    point4Mid = new Point(ellipseArcGeometry.EndX, ellipseArcGeometry.EndY);

                    if (Vector2D.DistanceBetween(pointTo, point5Mid) > 0 && Vector2D.DistanceBetween(pointFrom, point5Mid) > 0)
                    {
                        point7 = point5Mid;
                    }
                    else if (Vector2D.DistanceBetween(pointTo, point4Mid) > 0 && Vector2D.DistanceBetween(pointFrom, point4Mid) > 0)
                    {
                        point7 = point4Mid;
                    }

                    Point center;
                    // The center passes through the Geometry.Point2D conversion before becoming a
                    // Point.
                    center = (Point)new Point2D(ellipseArcGeometry.CenterX, ellipseArcGeometry.CenterY);

                    Shapes.EllipseArcElement elliptic;

                    elliptic = new Shapes.EllipseArcElement(center, pointTo, pointFrom, point5Mid, point4Mid, point7);
                    builder.Add(elliptic);
                }
            }

            // Runs chaining and framing over everything added above.
            return builder.CreateOutlines();
        }

        /// <summary>
        /// Build the profile from the outlines on the page of a workplane
        /// </summary>
        public static ProfileCollection FromWorkplane(Document pDocument, Workplane workplane, ICollection<Outline> pOutlineForApp = null)
        {
            ProfileBuilder builder;
            builder = new ProfileBuilder();

            List<Outline> outlineList;
            outlineList = new List<Outline>();

            // Without an explicit collection, every outline of the document is considered.
            if (pOutlineForApp is null)
            {
                pOutlineForApp = pDocument.GetOutlines();
            }

            foreach (Outline item in pOutlineForApp)
            {
                // The conversion matches FromOutlines, but outlines are filtered by the page the
                // workplane belongs to.
                if (item.Page.ObjectId != workplane.Page.ObjectId)
                {
                    continue;
                }

                outlineList.Add(item);
                if (item.GeometryType == ObjectGeometryType.Line)
                {
                    ObjectGeometry geometry;
                    geometry = item.Geometry;
                    LineGeometry lineGeometry;
                    lineGeometry = (geometry is LineGeometry) ? (geometry as LineGeometry) : null;

                    Vector2D start;
                    start = (Vector2D)new Point(lineGeometry.X1, lineGeometry.Y1);
                    Vector2D end;
                    end = (Vector2D)new Point(lineGeometry.X2, lineGeometry.Y2);
                    SegmentOutline line;
                    line = new SegmentOutline(start, end);

                    builder.Add(line);
                }
                else if (item.Geometry is CircleArcGeometry)
                {
                    ObjectGeometry geometry;
                    geometry = item.Geometry;
                    CircleArcGeometry circleArcGeometry;
                    circleArcGeometry = (geometry is CircleArcGeometry) ? (geometry as CircleArcGeometry) : null;

                    double from = 0.0;
                    double fromY = 0.0;
                    double to = 0.0;
                    double toY = 0.0;
                    double midX = 0.0;
                    double midY = 0.0;
                    // As in FromOutlines, the middle point is read but not used.
                    circleArcGeometry.GetThreePoints(out from, out fromY, out midX, out midY, out to,
                        out toY);


                    Point start;
                    start = new Point(from, fromY);
                    Point end;
                    end = new Point(to, toY);
                    Point center;
                    center = new Point(circleArcGeometry.CenterX, circleArcGeometry.CenterY);
                    Shapes.Arc arcround;
                    arcround = new Shapes.Arc(start, end, center);

                    builder.Add(arcround);
                }
                else if (item.Geometry is EllipseArcGeometry)
                {
                    ObjectGeometry ellipseArcOutline;
                    // Ellipse data comes from ModelGeometry, and the third point is chosen by the
                    // same distance tests as in FromOutlines.
                    ellipseArcOutline = item.ModelGeometry;
                    EllipseArcGeometry ellipseArcGeometry;
                    ellipseArcGeometry = (ellipseArcOutline is EllipseArcGeometry) ? (ellipseArcOutline as EllipseArcGeometry) : null;

                    Point point7;
                    point7 = new Point(ellipseArcGeometry.StartX, ellipseArcGeometry.EndY);
                    Point pointTo;
                    pointTo = new Point(ellipseArcGeometry.X1, ellipseArcGeometry.Y1);

                    Point pointFrom;
                    pointFrom = new Point(ellipseArcGeometry.X2, ellipseArcGeometry.Y2);

                    Point point5Mid;
                    point5Mid = new Point(ellipseArcGeometry.StartX, ellipseArcGeometry.StartY);

                    Point point4Mid;
                    point4Mid = new Point(ellipseArcGeometry.EndX, ellipseArcGeometry.EndY);

                    if (Vector2D.DistanceBetween(pointTo, point5Mid) > 0 && Vector2D.DistanceBetween(pointFrom, point5Mid) > 0)
                    {
                        point7 = point5Mid;
                    }
                    else if (Vector2D.DistanceBetween(pointTo, point4Mid) > 0 && Vector2D.DistanceBetween(pointFrom, point4Mid) > 0)
                    {
                        point7 = point4Mid;
                    }

                    Point center;
                    // The center is built directly as a Point here, without the Point2D
                    // conversion.
                    center = new Point(ellipseArcGeometry.CenterX, ellipseArcGeometry.CenterY);

                    Shapes.EllipseArcElement elliptic;
                    elliptic = new Shapes.EllipseArcElement(center, pointTo, pointFrom, point5Mid, point4Mid, point7);
                    builder.Add(elliptic);
                }
            }

            // Chaining and framing run once over all converted segments.
            return builder.CreateOutlines();
        }
    }
}
