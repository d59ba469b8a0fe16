/*
 * Builds linear dimensions across closed edge loops cut by a plane: edge loops are chained and
 * bounded, then points are distributed along an axis through the centre of those bounds. The
 * constructor or AssignLoops/AssignDefaultLoops supply loops and plane, and SectionLine and
 * SectionInterval must be set before IsReady turns true. Refresh rebuilds the distributor, samples
 * frames, intersects a line through each frame with every loop edge and pairs the hits into
 * LinearDimension objects. BuildDecorations and CreateFragments only read the dimensions that the
 * last Refresh produced. Changes on SourceNotifier are forwarded through Changed, and degenerate
 * arrows are reported through Completed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using App.Config;
using App.Controls;
using ResourceStrings = Localization2.ResourceStrings;
using App.Fragments;
using Localization;
using Localization2;

namespace Dimensioning
{
    /// <summary>
    /// Представляет сечение контуров плоскостью с построением размеров
    /// </summary>
    public class PlaneSection {

        /// <summary>
        /// Set by CollectLoops as soon as one loop chains, and cleared only by Reset.
        /// </summary>
        private bool hasLoops;
        /// <summary>
        /// Chained loops as returned by GeometryHelpers.ChainEdges; each pair holds a flag and an
        /// edge.
        /// </summary>
        private List<List<Pair<bool, BaseEdge>>> loops;
        private LineCurve sectionLine;
        private BaseInterval sectionInterval;
        private Geometry2.SketchPlane sectionPlane;
        /// <summary>
        /// Computed in BuildDistributor and reused by AddDimensionsAt as the direction of the
        /// measuring line.
        /// </summary>
        private Direction cutDirection;
        private ElementData sourceNotifier;
        /// <summary>
        /// Union of the in-plane bounds of every chained loop; null when no loop chained.
        /// </summary>
        private BoundingQuad bounds;
        /// <summary>
        /// Recreated on every BuildDistributor call, so ApplyViewSettings works only after Refresh
        /// or BuildDecorations has run.
        /// </summary>
        private PointDistributor distributor;
        /// <summary>
        /// Cached centre of bounds; the sampling axis passes through it.
        /// </summary>
        private Point3D bodyOrigin;
        /// <summary>
        /// Shifts the constructor's plane along its normal and is also handed to the
        /// PointDistributor.
        /// </summary>
        private double offset;
        /// <summary>
        /// Sample frames from the last Refresh; BuildDecorations draws one point per frame.
        /// </summary>
        private List<CoordinateSystem> frames;
        /// <summary>
        /// Cleared and refilled on each Refresh.
        /// </summary>
        private List<LinearDimension> dimensions;

        /// <summary>
        /// Возникает при изменении исходных данных
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Возникает, если построенный размер оказался вырожденным
        /// </summary>
        public event EventHandler Completed;

        /// <summary>
        /// Инициализирует экземпляр класса <see cref="PlaneSection"/>
        /// </summary>
        /// <param name="source">Источник уведомлений об изменениях</param>
        /// <param name="edgeLoops">Контуры из рёбер</param>
        /// <param name="plane">Плоскость сечения</param>
        /// <param name="mode">Режим построения</param>
        /// <param name="offset">Смещение плоскости</param>
        public PlaneSection(ElementData source, List<List<BaseEdge>> edgeLoops, Plane plane, SectionMode mode, double offset) {
            loops = new List<List<Pair<bool, BaseEdge>>>();
            frames = new List<CoordinateSystem>();
            dimensions = new List<LinearDimension>();
            // The setter subscribes to both source events, so the handlers are live from
            // construction onwards.
            SourceNotifier = source;
            this.offset = offset;
            // The offset is applied only to the plane built here (moved along its normal).
            // AssignLoops and AssignDefaultLoops create a plane without it.
            sectionPlane = new Geometry2.SketchPlane(new Plane(new Point3D(plane.Origin) + plane.Normal * this.offset, plane.Normal, plane.XAxis));
            Mode = mode;
            // Passing true skips loops whose bounds in the shifted plane come back null.
            bounds = CollectLoops(edgeLoops, true);
            // The trim and extend values are zeroed only when at least one loop chained.
            if (bounds != null) {
                bodyOrigin = bounds.GetCentre();
                EndTrim = 0d;
                EndExtend = 0d;
                StartTrim = 0d;
                StartExtend = 0d;
            }
        }

        /// <summary>
        /// Возвращает признак наличия замкнутых контуров
        /// </summary>
        public bool HasLoops { get { return hasLoops; } }

        /// <summary>
        /// Возвращает направление реза
        /// </summary>
        public Direction CutDirection { get { return cutDirection; } }

        /// <summary>
        /// Used in AddDimensionsAt as the arrow size of each dimension.
        /// </summary>
        public double StartTrim { get; set; }

        /// <summary>
        /// Used in BuildDistributor as the angle by which the cut direction is rotated about the
        /// plane normal.
        /// </summary>
        public double EndTrim { get; set; }

        /// <summary>
        /// Used in AddDimensionsAt as the offset of each dimension.
        /// </summary>
        public double StartExtend { get; set; }

        /// <summary>
        /// Used as the rotation of each dimension and as the rotation about X of the frame that
        /// sets the distributor spacing.
        /// </summary>
        public double EndExtend { get; set; }

        /// <summary>
        /// Возвращает или задаёт оформление размеров
        /// </summary>
        public FragmentBase Style { get; set; }

        /// <summary>
        /// Возвращает центр габарита контуров
        /// </summary>
        public Point3D BodyOrigin { get { return bounds.GetCentre(); } }

        /// <summary>
        /// Возвращает или задаёт режим построения
        /// </summary>
        public SectionMode Mode { get; set; }

        /// <summary>
        /// Возвращает или задаёт источник уведомлений об изменениях
        /// </summary>
        public ElementData SourceNotifier {
            get { return sourceNotifier; }
            // Each assignment adds both handlers to the new source.
            set {
                sourceNotifier = value;
                sourceNotifier.Changed += OnSourceChanged;
                sourceNotifier.KindChanged += OnSourceKindChanged;
            }
        }

        /// <summary>
        /// Applied to each new distributor in BuildDistributor.
        /// </summary>
        public EntryListPanel.PanelMode ViewSettings { get; set; }

        /// <summary>
        /// Passed to SetExtendLines on every dimension in UpdateDimension.
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Возвращает плоскость сечения
        /// </summary>
        public Geometry2.SketchPlane SectionPlane { get { return sectionPlane; } }

        /// <summary>
        /// Возвращает признак наличия габарита контуров
        /// </summary>
        public bool HasBody { get { return bounds != null; } }

        /// <summary>
        /// Возвращает признак готовности к построению
        /// </summary>
        public bool IsReady { get { return loops != null && hasLoops && sectionLine != null && sectionInterval != null; } }

        /// <summary>
        /// Возвращает или задаёт линию сечения
        /// </summary>
        public LineCurve SectionLine {
            get { return sectionLine; }
            set { sectionLine = value; }
        }

        /// <summary>
        /// Возвращает или задаёт интервал линии сечения
        /// </summary>
        public BaseInterval SectionInterval {
            get { return sectionInterval; }
            set { sectionInterval = value; }
        }

        /// <summary>
        /// Both source events end in the same Changed notification, so listeners cannot tell them
        /// apart.
        /// </summary>
        private void OnSourceKindChanged(object sender, EventArgs e) {
            if (Changed != null) {
                Changed(this, e);
            }
        }

        private void OnSourceChanged(object sender, EventArgs e) {
            if (Changed != null) {
                Changed(this, e);
            }
        }

        /// <summary>
        /// Назначает контуры, плоскость сечения и режим построения
        /// </summary>
        public void AssignLoops(List<List<BaseEdge>> edgeLoops, Plane plane, SectionMode mode) {
            // Reset sets loops to null, so it is recreated here; otherwise new loops are appended
            // to those already held.
            if (loops == null) {
                loops = new List<List<Pair<bool, BaseEdge>>>();
            }
            // Unlike the constructor, the plane is used without the offset shift.
            sectionPlane = new Geometry2.SketchPlane(plane);
            Mode = mode;
            // With false, loops whose bounds are null still go through chaining.
            bounds = CollectLoops(edgeLoops, false);
            if (bounds != null) {
                bodyOrigin = bounds.GetCentre();
            }
        }

        /// <summary>
        /// Сбрасывает контуры и плоскость сечения
        /// </summary>
        public void Reset() {
            // After Reset, IsReady is false until loops are assigned again, while SectionLine and
            // SectionInterval are kept.
            bounds = null;
            bodyOrigin = null;
            sectionPlane = null;
            loops = null;
            hasLoops = false;
        }

        /// <summary>
        /// Назначает контуры и плоскость сечения
        /// </summary>
        public void AssignDefaultLoops(List<List<BaseEdge>> edgeLoops, Plane plane) {
            if (loops == null) {
                loops = new List<List<Pair<bool, BaseEdge>>>();
            }
            // Same as AssignLoops except that Mode keeps its current value.
            sectionPlane = new Geometry2.SketchPlane(plane);
            bounds = CollectLoops(edgeLoops, false);
            if (bounds != null) {
                bodyOrigin = bounds.GetCentre();
            }
        }

        /// <summary>
        /// Returns the combined bounds of the loops that chained, or null when none did.
        /// </summary>
        private BoundingQuad CollectLoops(List<List<BaseEdge>> edgeLoops, bool skipEmptyBounds) {
            BoundingQuad collected = null;
            edgeLoops.ForEach(edges => {
                BoundingQuad quad = BoundingQuad.FromEdges(edges, sectionPlane);
                // Returning from the lambda only skips this loop; ForEach moves on to the next
                // one.
                if (skipEmptyBounds && quad == null) { return; }
                // Chains the edges with a 1e-06 tolerance; Key reports whether they formed a loop.
                Pair<bool, List<Pair<bool, BaseEdge>>> chain = GeometryHelpers.ChainEdges(edges, 1e-06);
                // Loops that fail to chain add neither edges nor bounds.
                if (chain.Key) {
                    // hasLoops stays true once any loop has chained, until Reset.
                    hasLoops = true;
                    loops.Add(chain.Value);
                    if (collected == null) {
                        collected = quad;
                    } else {
                        // The first chained quad seeds the union and later ones are merged with
                        // +=.
                        collected += quad;
                    }
                }
            });
            return collected;
        }

        /// <summary>
        /// Создаёт фрагменты размеров в документе
        /// </summary>
        /// <param name="document">Документ</param>
        /// <param name="isTemporary">Признак временных фрагментов</param>
        public TFlex.Model.Model3D.Fragment3D[] CreateFragments(TFlex.Model.Document document, bool isTemporary = true) {
            List<TFlex.Model.Model3D.Fragment3D> fragments = new List<TFlex.Model.Model3D.Fragment3D>();
            // Without IsReady and a Style, the result is an empty array.
            if (IsReady && Style != null) {
                dimensions.ForEach(dimension => {
                    // Each dimension's arrows become one 3D fragment, and fragments that come back
                    // null are dropped.
                    TFlex.Model.Model3D.Fragment3D fragment = dimension.GetArrows().BuildFragment(document, isTemporary, (TFlex.Model.Model3D.LCS)null, ResourceStrings.FragmentName(), true, ResourceStrings.CachedText004());
                    if (fragment != null) {
                        fragments.Add(fragment);
                    }
                });
            }
            return fragments.ToArray();
        }

        /// <summary>
        /// Строит декорации для предварительного просмотра
        /// </summary>
        /// <param name="style">Оформление декораций</param>
        public List<Decoration> BuildDecorations(DecorationStyle style = null) {
            List<Decoration> decorations = new List<Decoration>();
            // BuildDecorations rebuilds the distributor but not the frames or dimensions, so it
            // shows the state of the last Refresh.
            if (IsReady) {
                BuildDistributor();
                if (distributor != null) {
                    // Each sample frame is marked by a red point of width 5.
                    frames.ForEach(frame => {
                        DecorationPoint point = new DecorationPoint(ResourceStrings.SectionPointName(), new TFlex.Model.Model3D.FloatVector(frame.Origin));
                        point.Color = System.Drawing.Color.Red;
                        point.LineWidth = 5f;
                        decorations.Add(point);
                    });
                    dimensions.ForEach(dimension => decorations.AddRange(dimension.Decorate(style)));
                    // The axis and section lines are drawn only when the style reports itself
                    // visible.
                    if (style != null && style.GetIsVisible()) {
                        // Samples the axis curve at both ends of the distributor interval so that
                        // the axis line spans the projected loop extent.
                        CoordinateSystem start = distributor.GetCurve().SampleAt(distributor.GetInterval().Start);
                        CoordinateSystem end = distributor.GetCurve().SampleAt(distributor.GetInterval().End);
                        if (start != null && end != null) {
                            DecorationLine axisLine = new DecorationLine(ResourceStrings.SectionLineName(), new TFlex.Model.Model3D.FloatVector(start.Origin), new TFlex.Model.Model3D.FloatVector(end.Origin));
                            axisLine.Color = System.Drawing.Color.Tomato;
                            axisLine.LineWidth = 5f;
                            decorations.Add(axisLine);
                            // Draws the section line between the ends of SectionInterval.
                            DecorationLine sectionLineDecoration = new DecorationLine(ResourceStrings.SectionLineName(), new TFlex.Model.Model3D.FloatVector(sectionLine.Eval(sectionInterval.Start)), new TFlex.Model.Model3D.FloatVector(sectionLine.Eval(sectionInterval.End)));
                            sectionLineDecoration.Color = System.Drawing.Color.RoyalBlue;
                            sectionLineDecoration.LineWidth = 2f;
                            decorations.Add(sectionLineDecoration);
                        }
                    }
                    // Adds the decorations of the loop bounds last.
                    decorations.AddRange(bounds.CreateDecorations());
                }
            }
            return decorations;
        }

        private void BuildDistributor() {
            LineCurve axisLine = null;
            // Evaluates the section line's end points and projects them onto the plane through 2D
            // and back, so the direction below lies in the plane.
            Point3D start = sectionLine.Eval(sectionInterval.Start);
            Point3D end = sectionLine.Eval(sectionInterval.End);
            TFlex.Drawing.Point startOnPlane = sectionPlane.ToPoint2D(start);
            TFlex.Drawing.Point endOnPlane = sectionPlane.ToPoint2D(end);
            Point3D projectedStart = sectionPlane.ToPoint3D(startOnPlane);
            Point3D projectedEnd = sectionPlane.ToPoint3D(endOnPlane);
            // The projected direction is normalised before the modes use it.
            LineCurve projectedLine = new LineCurve(new Axis(projectedStart, ((BaseDirection)(projectedEnd - projectedStart)).NormalizedVector()));
            Plane plane = (Plane)sectionPlane;
            // Normal gives a cut direction across the projected line (normal × direction); Auto
            // gives one along it.
            if (Mode == SectionMode.Normal) {
                cutDirection = plane.Normal.CrossProduct(projectedLine.Line.Direction);
                // Rotates the cut direction about the plane normal by EndTrim.
                global::Core.AxisRotationMatrix rotation = new global::Core.AxisRotationMatrix((Geometry2.Vector)plane.Normal, EndTrim);
                Geometry2.Vector rotated = (Geometry2.Vector)cutDirection;
                rotated *= (Geometry2.Matrix)rotation;
                cutDirection = (Direction)rotated;
                // The sampling axis is perpendicular to the cut direction within the plane and
                // passes through the bounds centre, so points spread across the cuts.
                Direction lineDirection = ((BaseDirection)plane.Normal.CrossProduct(cutDirection)).NormalizedVector();
                axisLine = new LineCurve(new Axis(bodyOrigin, lineDirection));
            } else if (Mode == SectionMode.Auto) {
                // In Auto mode the projected line's own direction is the cut direction before
                // rotation.
                cutDirection = new Direction(projectedLine.Line.Direction);
                global::Core.AxisRotationMatrix rotation = new global::Core.AxisRotationMatrix((Geometry2.Vector)plane.Normal, EndTrim);
                Geometry2.Vector rotated = (Geometry2.Vector)cutDirection;
                rotated *= (Geometry2.Matrix)rotation;
                cutDirection = (Direction)rotated;
                Direction lineDirection = ((BaseDirection)plane.Normal.CrossProduct(cutDirection)).NormalizedVector();
                axisLine = new LineCurve(new Axis(bodyOrigin, lineDirection));
            }
            // The distributor's range is the extent of the bounds projected onto the sampling
            // axis.
            BaseInterval interval = bounds.ProjectEdgeExtent(axisLine.Line);
            // A new distributor replaces the previous one on every call.
            distributor = new PointDistributor(new CurveSampler(axisLine), interval, SourceNotifier, false, offset);
            distributor.SetPlacement(ViewSettings);
            if (Style != null) {
                // The frame has its origin at the section line start, X along the cut direction, Y
                // along the section line and Z along the plane normal, and is then rotated about X
                // by EndExtend.
                CoordinateSystem frame = new CoordinateSystem(0.001);
                frame.Origin = SectionLine.Eval(SectionInterval.Start);
                frame.DirectionX = cutDirection;
                frame.DirectionY = new Direction(SectionLine.Line.Direction);
                frame.DirectionZ = new Direction(plane.Normal);
                frame.RotateAroundX(EndExtend);
                frame.RebuildPlanesAndAxes();
                AngularDimension dimension = new AngularDimension(Style, frame);
                dimension.StartPoint = frame.Origin;
                // A temporary angular dimension, 2 units long along frame X, is measured so that
                // its largest span along the axis can serve as the point spacing.
                dimension.EndPoint = frame.Origin + frame.DirectionX * 2d;
                double span = dimension.MaxProjectedSpan(axisLine.Line.Direction);
                // The span is rounded to 5 decimals before it is set as the spacing, and spacing
                // is set only when a Style exists.
                distributor.SetSpacing(Math.Round(span, 5));
            }
        }

        /// <summary>
        /// Пересчитывает точки сечения и размеры
        /// </summary>
        public void Refresh() {
            // Does nothing until loops, the section line and its interval are all present.
            if (!IsReady) {
                return;
            }
            // The distributor must be rebuilt first because BuildPoints reads the current mode,
            // angles and bounds.
            BuildDistributor();
            dimensions.Clear();
            // Each frame replaces the previous list and gets its own set of dimensions.
            frames = distributor.BuildPoints().ToList();
            frames.ForEach(AddDimensionsAt);
            // Without a Style, dimensions are created but their arrows are not built.
            if (Style == null) {
                return;
            }
            // Completed can fire once for each degenerate dimension.
            dimensions.ForEach(UpdateDimension);
        }

        /// <summary>
        /// Применяет настройки отображения
        /// </summary>
        public void ApplyViewSettings(EntryListPanel.PanelMode viewSettings) {
            // Throws if distributor is still null, that is, before the first Refresh or
            // BuildDecorations.
            distributor.SetPlacement(viewSettings);
        }

        private void AddDimensionsAt(CoordinateSystem frame) {
            // The measuring line passes through the frame origin along the cut direction and is
            // unbounded.
            Axis axis = new Axis(frame.Origin, cutDirection.NormalizedVector());
            LineCurve projectionLine = new LineCurve(axis);
            List<Pair<double, CurveFrameDecorations>> hits = new List<Pair<double, CurveFrameDecorations>>();
            // Every edge of every loop is intersected, and each hit stores its parameter on the
            // measuring line and its point on the edge.
            loops.ForEach(loop => loop.ForEach(edge => CollectIntersections(edge, projectionLine, hits)));
            if (hits.Count > 1) {
                // Removes later hits lying within 1e-05 of an earlier one, such as the shared
                // vertex where two edges meet; p is decremented so the shifted element is checked.
                for (int n = 0; n < hits.Count; n++) {
                    BasePoint3D point = hits[n].Value.Point();
                    for (int p = n + 1; p < hits.Count; p++) {
                        if (Math.Round(Math.Abs(hits[p].Value.Point().Distance(point)), 5) <= 1e-05) {
                            hits.RemoveAt(p);
                            p--;
                        }
                    }
                }
                // Sorting by parameter along the measuring line orders hits from one side of the
                // section to the other.
                hits.Sort((x, y) => x.Key.CompareTo(y.Key));
                // Pairs consecutive hits as entry and exit points: parameters 1, 3, 4 and 7 give
                // dimensions 1–3 and 4–7, and with an odd count the last hit is left unpaired.
                for (int q = 0; q < hits.Count; q += 2) {
                    int next = q + 1;
                    if (next < hits.Count) {
                        LinearDimension dimension = new LinearDimension(hits[q].Value, hits[next].Value, sectionPlane);
                        dimension.SetOffset(StartExtend);
                        dimension.SetRotation(EndExtend);
                        dimension.SetArrowSize(StartTrim);
                        dimensions.Add(dimension);
                    }
                }
            }
        }

        private static void CollectIntersections(Pair<bool, BaseEdge> edge, LineCurve projectionLine, List<Pair<double, CurveFrameDecorations>> hits) {
            BaseEdge baseEdge = edge.Value;
            Interval interval = new Interval(baseEdge.Interval.Start, baseEdge.Interval.End);
            // Intersects the edge within its own interval against the measuring line over an
            // unlimited parameter range.
            IntersectCurveData data = baseEdge.Curve.IntersectCurve(interval, projectionLine, new Interval(double.MinValue, double.MaxValue), false, (BaseBox)null, false, (BaseSurface)null);
            if (data != null) {
                while (data.MoveNext()) {
                    IntersectCurveData.Intersection intersection = data.Current as IntersectCurveData.Intersection;
                    // The cosine between the edge tangent and the measuring line tests for
                    // tangency.
                    double cosine = VectorMath.Dot(new Direction(baseEdge.Curve.Tangent(intersection.Param1)), new Direction(projectionLine.Line.Direction));
                    // Hits where the edge runs almost parallel to the line (|cos| within 0.001 of
                    // 1) are skipped, because they do not mark an entry or exit.
                    if (Math.Abs(Math.Abs(cosine) - 1d) > 0.001) {
                        // Param2 is the parameter on the measuring line, used later for sorting;
                        // Param1 and Coord locate the hit on the edge.
                        hits.Add(new Pair<double, CurveFrameDecorations>(intersection.Param2, new CurveFrameDecorations(baseEdge.Curve, intersection.Coord, intersection.Param1)));
                    }
                }
            }
        }

        private void UpdateDimension(LinearDimension dimension) {
            // Sets the extension lines from IsEnabled before the arrows are built from Style.
            dimension.SetExtendLines(IsEnabled);
            dimension.BuildArrows(Style);
            // The event is raised only when a listener is attached.
            if (dimension.GetArrows().IsDegenerate && Completed != null) {
                Completed(this, new EventArgs());
            }
        }

        /// <summary>
        /// Режим построения сечения
        /// </summary>
        public enum SectionMode : int {
            /// <summary>
            /// Auto cuts along the section line projected into the plane, while Normal cuts across
            /// it; both are then rotated by EndTrim.
            /// </summary>
            Auto = 0,
            Normal = 1,
        }

        public enum ToggleMode : int {
            Off = 0,
            On = 1,
        }
    }
}
