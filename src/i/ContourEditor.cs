using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

namespace i
{
    /// <summary>
    /// The frame-filling engine of the "fill a contour" command (used by
    /// ContourEditCommand, PropertiesPanel and ProfileSelector). In: a closed contour (the edges of a profile's bodies, a
    /// path's contours or a loop, lying in one plane), the direction the rods run in, the step between them and the
    /// rods' element (profile and material). Out: the rods that fill the contour, as preview lines and, on Enter, as
    /// beam fragments in the document (each of its rod's length and fixed by a coordinate system at its start whose X axis
    /// runs along the rod and whose Z axis is the contour's normal, as 047's beam row places its beams).
    /// Rods stand on lines across the contour, the step apart (measured between their axes, perpendicular to them),
    /// counted from the direction line shifted by the offset; each line is cut by the contour's edges and the pieces
    /// inside (even-odd, so holes stay empty) are the rods. The direction: in Directed mode the picked line (an edge or
    /// two nodes), in Default mode the contour's longest edge; turned by the angle (degrees) about the contour's normal.
    /// With the type option on, rods cross at the same step in the perpendicular direction too (a grating's grid); with a
    /// border, the contour's own edges are rods as well (its frame).
    /// </summary>
    public class ContourEditor
    {
        /// <summary>
        /// How the rods' direction is found. The profile selector offers the two modes under other names:
        /// its first item (Weld) is the first mode, its second (Threaded) the second, so each pair shares a value.
        /// </summary>
        public enum ContourMode
        {
            Default = 0,
            Weld = 0,
            Directed = 1,
            Threaded = 1,
        }

        private const double Tolerance = 1e-9;

        private readonly E.DocumentContext context;
        private readonly double unit;
        private List<List<BaseEdge>> edges;
        private Plane plane;
        private ContourMode mode;
        private D.CommitArgs elementType;
        private EventHandler afterRecalculate;
        private EventHandler onError;
        private double step;
        private double offset;
        private double angle;
        private double border;
        private bool typeToggled;
        private I.DirectionKinds.DimensionArgs dimension;
        private BaseCurve directionCurve;
        private BaseInterval directionInterval;

        private List<Segment> contour = new List<Segment>();
        private readonly List<Segment> rods = new List<Segment>();

        /// <summary>A straight piece: a rod, or a piece of the contour.</summary>
        private class Segment
        {
            public Segment(Point3D start, Point3D end)
            {
                Start = start;
                End = end;
            }

            public Point3D Start { get; }

            public Point3D End { get; }

            public double Length => (End - Start).Length;
        }

        /// <param name="context">the document context of the command</param>
        /// <param name="edges">the contour's edges, one list a body (or loop)</param>
        /// <param name="plane">the plane the contour lies in</param>
        /// <param name="mode">how the rods' direction is found</param>
        /// <param name="length">the document's length unit in model units (its working unit)</param>
        public ContourEditor(E.DocumentContext context, List<List<BaseEdge>> edges, Plane plane, ContourMode mode, double length)
        {
            this.context = context;
            unit = length;
            ChangeFrameCoordinates(edges, plane, mode);
        }

        /// <summary>Replaces the contour and its plane; the other settings stay.</summary>
        public void ChangeFrameCoordinates(List<List<BaseEdge>> frameEdges, Plane framePlane, ContourMode frameMode)
        {
            edges = frameEdges ?? new List<List<BaseEdge>>();
            plane = framePlane;
            mode = frameMode;
            UpdateGeometry();
        }

        /// <summary>Reads the contour's edges again (after the model changed): each edge as the straight pieces of its polyline.</summary>
        public void UpdateGeometry()
        {
            var pieces = new List<Segment>();
            foreach (var body in edges)
            {
                foreach (var edge in body)
                {
                    var points = EdgePoints(edge);
                    for (int index = 1; index < points.Count; index++)
                    {
                        if ((points[index] - points[index - 1]).Length > Tolerance)
                            pieces.Add(new Segment(points[index - 1], points[index]));
                    }
                }
            }
            contour = pieces;
        }

        private static List<Point3D> EdgePoints(BaseEdge edge)
        {
            if (edge.Curve != null && edge.Interval != null && !(edge.Curve is BaseLineCurve))
            {
                var points = new List<Point3D>();
                const int parts = 32;
                for (int index = 0; index <= parts; index++)
                {
                    var point = edge.Curve.Eval(edge.Interval.Start + (edge.Interval.End - edge.Interval.Start) * index / parts);
                    if (point == null)
                        return edge.GetPolyline().ToList();
                    points.Add(point);
                }
                return points;
            }
            if (edge.Curve is BaseLineCurve line && edge.Interval != null)
                return new List<Point3D> { line.Eval(edge.Interval.Start), line.Eval(edge.Interval.End) };
            return edge.GetPolyline().ToList();
        }

        public ContourMode GetFrameFillingTypeValue() => mode;

        public void SetSideIndex(ContourMode value) => mode = value;

        /// <summary>The rods' element: the profile and material the model editor shows.</summary>
        public void SetElementType(D.CommitArgs value) => elementType = value;

        public void AddActionAfterRecalculate(EventHandler handler) => afterRecalculate += handler;

        public void AddActionOnError(EventHandler handler) => onError += handler;

        /// <summary>Ready when the contour has edges, a plane and a step to fill it by.</summary>
        public bool IsReady() => plane != null && contour.Count > 0 && step > Tolerance;

        /// <summary>The shift of the rods across their direction, from the direction line (working units: the editor's length scale makes it model units).</summary>
        public void SetOffset(double value) => offset = value * unit;

        /// <summary>The distance between the rods' axes (model units).</summary>
        public void SetStep(double value) => step = value;

        /// <summary>The turn of the rods about the contour's normal from the direction (degrees).</summary>
        public void SetAngle(double value) => angle = value;

        public double GetAngle() => angle;

        /// <summary>Whether the contour's own edges are rods too (a frame), by a length above nothing.</summary>
        public void SetBorder(double value) => border = value;

        /// <summary>Whether rods cross at the same step in the perpendicular direction too.</summary>
        public void SetTypeToggled(bool value) => typeToggled = value;

        public void SetDimension(I.DirectionKinds.DimensionArgs value) => dimension = value;

        /// <summary>The line the rods run along in Directed mode.</summary>
        public void SetDirectionCurve(BaseCurve curve) => directionCurve = curve;

        public void SetDirectionInterval(BaseInterval interval) => directionInterval = interval;

        /// <summary>The middle of the contour (the middle of its bounds in its plane).</summary>
        public Point3D GetCenterPoint()
        {
            if (contour.Count == 0)
                return plane == null ? new Point3D(0, 0, 0) : new Point3D(plane.Origin);
            var points = contour.SelectMany(s => new[] { s.Start, s.End }).ToList();
            return new Point3D((points.Min(p => p.X) + points.Max(p => p.X)) / 2, (points.Min(p => p.Y) + points.Max(p => p.Y)) / 2,
                (points.Min(p => p.Z) + points.Max(p => p.Z)) / 2);
        }

        /// <summary>The contour's normal: the axis the rods are turned about.</summary>
        public Direction GetHeightDirection() => Normal();

        /// <summary>The plane the rods lie in.</summary>
        public Plane GetFillingPlane() => plane;

        private Direction Normal() => new Direction(plane.Normal).NormalizedVector();

        /// <summary>
        /// Checks the contour the rods fill: it must lie in its plane and be closed (each end of its pieces met by another
        /// piece). A path whose contour is open or leaves its plane is refused.
        /// </summary>
        public bool SideRecalculate()
        {
            if (plane == null || contour.Count < 2)
                return false;
            var normal = Normal();
            var origin = new Point3D(plane.Origin);
            foreach (var piece in contour)
            {
                if (Math.Abs((piece.Start - origin) * normal) > 1e-6 || Math.Abs((piece.End - origin) * normal) > 1e-6)
                    return false;
            }
            var ends = contour.SelectMany(s => new[] { s.Start, s.End }).ToList();
            return ends.All(end => ends.Count(other => (other - end).Length <= 1e-6) % 2 == 0);
        }

        /// <summary>The direction the rods run in (before the cross rods), in the contour's plane.</summary>
        public Direction GetRodDirection()
        {
            var normal = Normal();
            Direction direction = null;
            if (mode == ContourMode.Directed && directionCurve != null && directionCurve.Tangent(0) != null)
                direction = directionCurve.Tangent(0);
            else if (contour.Count > 0)
            {
                var longest = contour.OrderByDescending(s => s.Length).First();
                direction = longest.End - longest.Start;
            }
            else
                direction = new Direction(plane.XAxis);
            // into the plane
            direction = (direction - normal * (direction * normal)).NormalizedVector();
            if (direction.Length < Tolerance)
                direction = new Direction(plane.XAxis).NormalizedVector();
            double turn = angle * Math.PI / 180;
            return (direction * Math.Cos(turn) + normal.CrossProduct(direction) * Math.Sin(turn)).NormalizedVector();
        }

        /// <summary>
        /// Calculates the rods from the contour and the settings; raises the error action when the contour can't be filled
        /// (no step, no contour) and the after-recalculate action when the rods are made.
        /// </summary>
        public void Recalculate()
        {
            rods.Clear();
            if (!IsReady())
            {
                onError?.Invoke(this, EventArgs.Empty);
                return;
            }
            var direction = GetRodDirection();
            var anchor = mode == ContourMode.Directed && directionCurve != null && directionCurve.Eval(0) != null
                ? directionCurve.Eval(0)
                : new Point3D(plane.Origin);
            rods.AddRange(Fill(direction, anchor));
            if (typeToggled)
                rods.AddRange(Fill(Normal().CrossProduct(direction).NormalizedVector(), anchor));
            if (border > Tolerance)
                rods.AddRange(contour);
            afterRecalculate?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The pieces of lines along the direction, the step apart from the anchor's line shifted by the offset, inside the contour.</summary>
        private IEnumerable<Segment> Fill(Direction along, Point3D anchor)
        {
            var across = Normal().CrossProduct(along).NormalizedVector();
            double From(Point3D point) => (point - anchor) * across;
            double Along(Point3D point) => (point - anchor) * along;
            var heights = contour.SelectMany(s => new[] { From(s.Start), From(s.End) }).ToList();
            double low = heights.Min(), high = heights.Max();
            long first = (long)Math.Ceiling((low - offset) / step - Tolerance);
            long last = (long)Math.Floor((high - offset) / step + Tolerance);
            for (long index = first; index <= last; index++)
            {
                double height = offset + index * step;
                // the line as compared with the corners: within the step index's tolerance below a corner's height it is at the corner
                double level = height + Tolerance * step;
                var crossings = new List<double>();
                foreach (var piece in contour)
                {
                    double h0 = From(piece.Start), h1 = From(piece.End);
                    // half-open, so a line through a corner counts it once
                    if ((h0 <= level && level < h1) || (h1 <= level && level < h0))
                    {
                        double t = (height - h0) / (h1 - h0);
                        crossings.Add(Along(piece.Start) + (Along(piece.End) - Along(piece.Start)) * t);
                    }
                }
                crossings.Sort();
                for (int pair = 0; pair + 1 < crossings.Count; pair += 2)
                {
                    if (crossings[pair + 1] - crossings[pair] <= Tolerance)
                        continue;
                    var basePoint = anchor + across * height;
                    yield return new Segment(basePoint + along * crossings[pair], basePoint + along * crossings[pair + 1]);
                }
            }
        }

        /// <summary>The preview: a line for each rod (named by the given name).</summary>
        public List<Decoration> GetDecorations(string name) =>
            rods.Select(rod => (Decoration)new DecorationLine(name, Display(rod.Start), Display(rod.End))).ToList();

        private static FloatVector Display(Point3D point) => new FloatVector((float)point.X, (float)point.Y, (float)point.Z);

        /// <summary>
        /// Makes the rods in the document: a fragment of the element's profile for each rod, with its material and its
        /// length variable (a straight beam's, in document units) the rod's length; with fixByLcs each is fixed by a
        /// coordinate system at the rod's start (X along the rod, Z the contour's normal).
        /// Null when nothing is calculated.
        /// </summary>
        public ModelObject[] GetResults(Document document, bool fixByLcs)
        {
            if (rods.Count == 0)
                return null;
            var normal = Normal();
            var results = new List<ModelObject>();
            foreach (var rod in rods)
            {
                var axisX = (rod.End - rod.Start).NormalizedVector();
                var fragment = new Fragment3D(elementType?.Profile?.FilePath, document) { MaterialName = elementType?.Material };
                FragmentVariableValue length = fragment.GetVariableValue(D.FeatureHandle.LengthVariable, true);
                if (length != null)
                    length.RealValue = rod.Length / unit;
                if (fixByLcs)
                {
                    var lcs = new LCS(document);
                    lcs.Geometry.Origin = rod.Start;
                    lcs.Geometry.DirectionX = new ModelDirection(axisX);
                    lcs.Geometry.DirectionZ = new ModelDirection(normal);
                    lcs.Geometry.DirectionY = new ModelDirection(normal.CrossProduct(axisX));
                    fragment.FixByFragmentLCS(null, lcs);
                }
                results.Add(fragment);
            }
            return results.ToArray();
        }
    }
}
