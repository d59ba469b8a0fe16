/*
 * Turns a chain of curve segments into a row of beam cross-sections (ChainSweep) and commits them
 * to a document as 3D fragments. RebuildSections refreshes the guide and has BuildFrames sample
 * and distribute coordinate frames along it. It then creates one section per frame, oriented from
 * Tangent, Normal, Offset and Reversed; OrientSections later re-aims existing sections without
 * making new frames. UpdateSectionFrames trims each section's thickness and end angles against the
 * work objects, and CommitFragments reuses stored fragments before exporting new ones. The frames,
 * sections and fragments lists are shared across these calls, so SetGuide, Tangent and Sampler
 * must be set before sections can exist.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using a;
using c;
using D;
using App.Config;
using App.Fragments;
using App.Geometry.Contracts;
using App.Model.Processing;
using Fragments;
using Localization;

namespace Dimensioning
{
    /// <summary>
    /// Класс, помогающий в генерации сечения балки.
    /// </summary>
    public class SweepGuide
    {
        /// <summary>
        /// Допустимая погрешность по расстоянию между точками.
        /// </summary>
        private readonly double tolerance = 0.001;

        /// <summary>
        /// Параметрическая кривая, по которой идет генерация сечения.
        /// </summary>
        private SegmentChain guide;

        /// <summary>
        /// Список систем координат вдоль кривой, по которой идет генерация сечения.
        /// </summary>
        private List<CoordinateSystem> frames = new List<CoordinateSystem>();

        /// <summary>
        /// Список элементов модели, используемых для задания базовой плоскости сечения.
        /// </summary>
        private List<ModelObject> workObjects = new List<ModelObject>();

        /// <summary>
        /// Список генерируемых сечений балки.
        /// </summary>
        private List<ChainSweep> sections = new List<ChainSweep>();

        /// <summary>
        /// Profile source kept only through the Rule accessors; no method shown here reads it.
        /// </summary>
        private IProfileSource rule;

        /// <summary>
        /// Sampler passed to every ChainSweep.Build call; when it is null, RebuildSections and
        /// OrientSections build nothing and section decorations fall back to plain axes.
        /// </summary>
        private FragmentBase sampler;

        /// <summary>
        /// Section thickness, starting at zero; RebuildSections applies it only when positive,
        /// while ApplySettings applies it as is. SetScale and GetScale express it in units of the
        /// tolerance.
        /// </summary>
        private Parameter depth = new Parameter(0d);

        /// <summary>
        /// Sweep direction used as each section's Z axis, as the spin axis for Offset and as the
        /// projection direction in BuildFrames; rebuilding requires it to be non-null.
        /// </summary>
        private BaseDirection tangentDirection;

        /// <summary>
        /// Base Y direction for sections when Reversed is false; when Reversed is true it is
        /// replaced by Tangent crossed with the start frame's X direction.
        /// </summary>
        private BaseDirection normalDirection;

        /// <summary>
        /// Список фрагментов, использующихся при генерации финальной модели.
        /// </summary>
        private List<Fragment3D> fragments = new List<Fragment3D>();

        /// <summary>
        /// Value paired with Tangent to build the AxisRotationMatrix applied to each section's Y
        /// direction.
        /// </summary>
        private double offset;

        /// <summary>
        /// Marks the guide as closed for section orientation; when true, orientation is carried
        /// frame by frame, and the first section is drawn in blue.
        /// </summary>
        private bool closed;

        /// <summary>
        /// Plane kept only through the Frame accessors.
        /// </summary>
        private Plane frame;

        /// <summary>
        /// Selects the orientation branch: Y derived from the guide frames instead of from Normal.
        /// </summary>
        private bool reversed;

        /// <summary>
        /// Chooses the plane built at a TopolReference edge and adds a final re-angling pass along
        /// the guide tangent in UpdateSectionFrames.
        /// </summary>
        private bool flipped;

        private bool enabled;

        /// <summary>
        /// When its IsChanged flag is set, BuildFrames distributes points along the projected copy
        /// of the guide and snaps the results back onto the real segments.
        /// </summary>
        private ElementData anchor = new ElementData();

        /// <summary>
        /// Guards BuildFrames against re-entry from RebuildSections; true only while BuildFrames
        /// runs.
        /// </summary>
        private bool isBuilding;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public SweepGuide(double tolerance)
        {
            // Replaces the 0.001 field initializer, so every instance uses the tolerance passed
            // in.
            this.tolerance = tolerance;
            // Both flags start false, so a new guide builds open, non-reversed sections.
            Reversed(false);
            Closed(false);
        }

        public double Tolerance()
        {
            return tolerance;
        }

        public IProfileSource Rule()
        {
            return rule;
        }

        public void Rule(IProfileSource value)
        {
            rule = value;
        }

        public FragmentBase Sampler()
        {
            return sampler;
        }

        public void Sampler(FragmentBase value)
        {
            sampler = value;
        }

        public Parameter Depth()
        {
            return depth;
        }

        public void Depth(Parameter value)
        {
            depth = value;
        }

        public BaseDirection Tangent()
        {
            return tangentDirection;
        }

        public void Tangent(BaseDirection value)
        {
            tangentDirection = value;
        }

        public BaseDirection Normal()
        {
            return normalDirection;
        }

        public void Normal(BaseDirection value)
        {
            normalDirection = value;
        }

        public double Offset()
        {
            return offset;
        }

        public void Offset(double value)
        {
            offset = value;
        }

        public bool Reversed()
        {
            return reversed;
        }

        public void Reversed(bool value)
        {
            reversed = value;
        }

        public bool Closed()
        {
            return closed;
        }

        public void Closed(bool value)
        {
            closed = value;
        }

        public bool Flipped()
        {
            return flipped;
        }

        public void Flipped(bool value)
        {
            flipped = value;
        }

        public Plane Frame()
        {
            return frame;
        }

        public void Frame(Plane value)
        {
            frame = value;
        }

        public ElementData Anchor()
        {
            return anchor;
        }

        public void Anchor(ElementData value)
        {
            anchor = value;
        }

        public bool Enabled()
        {
            return enabled;
        }

        public void Enabled(bool value)
        {
            enabled = value;
        }

        /// <summary>
        /// Добавляет фрагмент в список.
        /// </summary>
        /// <param name="fragment">Фрагмент.</param>
        public void AddFragment(Fragment3D fragment)
        {
            // Stored fragments are consumed in order by CommitFragments: each one is handed to a
            // section before any new fragment is exported.
            fragments.Add(fragment);
        }

        /// <summary>
        /// Возвращает, задана ли параметрическая кривая, по которой идет генерация профиля.
        /// </summary>
        /// <returns>true если кривая задана, false - иначе.</returns>
        public bool HasGuide()
        {
            return guide != null;
        }

        /// <summary>
        /// Возвращает начальную точку параметрической кривой, по которой идет генерация профиля.
        /// </summary>
        /// <returns>Точка параметрической кривой, по которой идет генерация профиля.</returns>
        public Point3D StartPoint()
        {
            // Returns the origin of the guide's frame at parameter 0. It falls back to (0,0,0)
            // both when no guide is set and when FrameAt returns null, so callers cannot tell
            // these cases from a real point at the origin.
            if (guide != null)
            {
                CoordinateSystem startFrame = guide.FrameAt(0d);
                if (startFrame != null)
                {
                    return startFrame.Origin;
                }
                return new Point3D(0, 0, 0);
            }
            return new Point3D(0, 0, 0);
        }

        /// <summary>
        /// Очищает список объектов модели, используемых в качестве опорных для генерации сечения балки.
        /// </summary>
        public void ClearWorkObjects()
        {
            // Work objects are read by UpdateSectionFrames only, so clearing them affects the next
            // trim and not the existing sections.
            workObjects.Clear();
        }

        /// <summary>
        /// Добавляет объект модели, используемый в качестве опорного для генерации сечения балки.
        /// </summary>
        /// <param name="workObject">Объект модели, используемый в качестве опорного для генерации сечения балки.</param>
        public void AddWorkObject(ModelObject workObject)
        {
            // Accepted kinds are Workplane, Operation and TopolReference to an edge;
            // UpdateSectionFrames skips any other kind.
            workObjects.Add(workObject);
        }

        /// <summary>
        /// Возвращает вспомогательную геометрию (курсоры) для сгенерированной кривой.
        /// </summary>
        /// <returns>Набор декораций.</returns>
        public Decoration[] BuildDecorations()
        {
            List<Decoration> decorationList = new List<Decoration>();
            if (guide != null)
            {
                // Parameter ranges are reassigned before the frame is applied because ApplyFrame
                // works on the current ranges; RebuildSections refreshes in the same order.
                if (guide.IsDirty())
                {
                    guide.AssignParameterRanges();
                }
                if (guide.IsStale())
                {
                    guide.ApplyFrame();
                }
                decorationList.AddRange(guide.BuildDecorations(false));
            }
            return decorationList.ToArray();
        }

        /// <summary>
        /// Возвращает вспомогательную геометрию (профиль) для сгенерированной кривой.
        /// </summary>
        /// <returns>Набор декораций.</returns>
        public Decoration[] BuildSectionDecorations()
        {
            // One style object is reused and recoloured on every pass, so the colour set for a
            // section only lasts until the next iteration.
            List<Decoration> decorationList = new List<Decoration>();
            DecorationStyle style = new DecorationStyle();
            for (int i = 0; i < sections.Count; i++)
            {
                // Only the first section of a closed guide is blue; for example, with three
                // sections on a closed guide the colours are blue, red, red, while on an open
                // guide all three are red.
                if (i == 0 && Closed())
                {
                    style.SetLineColor(Color.Blue);
                    style.SetArrowColor(Color.Blue);
                }
                else
                {
                    style.SetLineColor(Color.Red);
                    style.SetArrowColor(Color.Red);
                }
                // Without a sampler, sections have no profile to draw, so only their axis frames
                // are shown.
                if (Sampler() == null)
                {
                    decorationList.AddRange(sections[i].Axis().CreateAxisDecorations(100d, 2f, 3f));
                }
                else
                {
                    decorationList.AddRange(sections[i].GetDecorations(style));
                }
            }
            return decorationList.ToArray();
        }

        /// <summary>
        /// Устанавливает базовые направления для сгенерированных сечений.
        /// </summary>
        public void OrientSections()
        {
            // Re-aims already built sections without rebuilding frames, and stops silently if no
            // frames exist or if Tangent or Sampler is missing.
            if (frames == null || Tangent() == null || Sampler() == null || frames.Count <= 0)
            {
                return;
            }
            if (Reversed())
            {
                // The reference direction comes from the first frame only: Tangent crossed with
                // its X direction, turned by the Offset rotation, then stored in that frame's
                // local coordinates together with Tangent.
                var first = frames[0];
                Direction n = Tangent().CrossProduct(first.DirectionX);
                global::Core.AxisRotationMatrix rotation = new global::Core.AxisRotationMatrix((Geometry2.Vector)Tangent(), Offset());
                n = (Direction)((Geometry2.Vector)n * rotation);
                var dir = first.ToLocalDirection(n);
                var side = first.ToLocalDirection(Tangent());
                // The loop is bounded by both lists, so extra sections or frames are left
                // untouched.
                for (int i = 0; i < sections.Count && i < frames.Count; i++)
                {
                    ChainSweep sweep = sections[i];
                    if (Closed())
                    {
                        // On a closed guide, the local directions taken from the first frame are
                        // carried into each frame, so the section turns with the curve; Y is
                        // negated and X completes the frame as Y cross Z.
                        sweep.Axis().DirectionZ = frames[i].ToGlobalDirection(side);
                        sweep.Axis().DirectionY = frames[i].ToGlobalDirection(dir) * -1d;
                        sweep.Axis().DirectionX = sweep.Axis().DirectionY.CrossProduct(sweep.Axis().DirectionZ).NormalizedVector();
                    }
                    else
                    {
                        // On an open guide, Y is the frame's X crossed with Tangent, which is the
                        // reverse operand order of RebuildSections.
                        sweep.Axis().DirectionY = DirectionUtil.Normalize(frames[i].DirectionX.CrossProduct(Tangent()));
                        // A zero cross product, when the frame X is parallel to Tangent,
                        // normalizes to NaN in all three components; Tangent crossed with the
                        // frame Y is used instead.
                        if (double.IsNaN(sweep.Axis().DirectionY.X) && double.IsNaN(sweep.Axis().DirectionY.Y) && double.IsNaN(sweep.Axis().DirectionY.Z))
                        {
                            sweep.Axis().DirectionY = Tangent().CrossProduct(frames[i].DirectionY).NormalizedVector();
                        }
                        sweep.Axis().DirectionY = (Direction)((Geometry2.Vector)sweep.Axis().DirectionY * rotation);
                        sweep.Axis().DirectionY = sweep.Axis().DirectionY.NormalizedVector();
                        sweep.Axis().DirectionZ = new Direction(Tangent());
                    }
                    // Planes and axes are rebuilt after the directions change and before Build, so
                    // the profile is generated on the new frame.
                    sweep.Axis().RebuildPlanesAndAxes();
                    sweep.Build(Sampler());
                }
            }
            else
            {
                // Without Reversed, every section shares one Y: Normal turned by the Offset
                // rotation, with Z along Tangent.
                BaseDirection baseDirection = Normal();
                global::Core.AxisRotationMatrix rotation2 = new global::Core.AxisRotationMatrix((Geometry2.Vector)Tangent(), Offset());
                baseDirection = (Direction)((Geometry2.Vector)baseDirection * rotation2);
                var dir = frames[0].ToLocalDirection(Tangent());
                var dir2 = frames[0].ToLocalDirection(baseDirection);
                for (int j = 0; j < sections.Count; j++)
                {
                    ChainSweep sweep2 = sections[j];
                    sweep2.Axis().DirectionY = new Direction(baseDirection).NormalizedVector();
                    sweep2.Axis().DirectionZ = new Direction(Tangent()).NormalizedVector();
                    // For closed guides, the global directions assigned just above are overwritten
                    // by Tangent and the rotated normal expressed in frames[0], then mapped
                    // through frames[j].
                    if (Closed())
                    {
                        sweep2.Axis().DirectionZ = frames[j].ToGlobalDirection(dir).NormalizedVector();
                        sweep2.Axis().DirectionY = frames[j].ToGlobalDirection(dir2).NormalizedVector();
                    }
                    // X is Z cross Y here, while the reversed closed branch uses Y cross Z.
                    sweep2.Axis().DirectionX = sweep2.Axis().DirectionZ.CrossProduct(sweep2.Axis().DirectionY).NormalizedVector();
                    sweep2.Axis().RebuildPlanesAndAxes();
                    sweep2.Build(Sampler());
                }
            }
        }

        /// <summary>
        /// A new sampler is made on each call, with a relative step of 0.01 for circles, ellipses
        /// and splines, and is used to turn each guide segment into points in BuildFrames.
        /// </summary>
        private GeometryTools.CurveSampler CreateProjectionOptions()
        {
            var deflection = GeometryTools.CurveSampler.Default();
            deflection.SetCircleStep(0.01);
            deflection.SetEllipseStep(0.01);
            deflection.SetSplineStep(0.01);
            deflection.SetEllipseStepMode(global::Core.SplineSettings.Relative);
            deflection.SetCircleStepMode(global::Core.SplineSettings.Relative);
            deflection.SetSplineStepMode(global::Core.SplineSettings.Relative);
            return deflection;
        }

        /// <summary>
        /// Both ends use the Natural end condition, and points closer than 1E-05 to any point
        /// already accepted are skipped; for example, (0,0,0), (0,0,0.000001) and (1,0,0) give a
        /// two-point spline.
        /// </summary>
        private SplineCurve CreateSpline(BasePoint3D[] basePoint3Ds)
        {
            SplinewiseData splinewiseData = new SplinewiseData();
            splinewiseData.Begin = SplinewiseData.EndType.Natural;
            splinewiseData.End = SplinewiseData.EndType.Natural;
            splinewiseData.Knots = false;
            foreach (BasePoint3D basePoint3D in basePoint3Ds)
            {
                bool flag = true;
                // Each new point is compared with every accepted point, so the cost grows with the
                // square of the point count.
                for (uint index = 0u; index < splinewiseData.Points.Length; index++)
                {
                    double distance = splinewiseData.Points[index].Coord.Distance(basePoint3D);
                    flag = flag && distance > 1E-05;
                }
                if (flag)
                {
                    splinewiseData.Points.Add(new SplinewiseData.Positions.Position(basePoint3D, 0d));
                }
            }
            return new SplineCurve(splinewiseData);
        }

        /// <summary>
        /// Samples every guide segment, maps the points and segments through a section plane built
        /// from Tangent, and distributes frames along either the original or the mapped curve. When
        /// Anchor has changed, each frame is then moved back onto the nearest real segment. The
        /// returned frames become the frames list and the section origins.
        /// </summary>
        private CoordinateSystem[] BuildFrames()
        {
            isBuilding = true;
            double x = 0;
            double y = 0;
            double z = 0;
            CurveGuide[] curves = guide.GetSegments();
            List<BasePoint3D> list = new List<BasePoint3D>();
            // Samples of all segments are merged into one list with the same 1E-05 duplicate test
            // as CreateSpline, so shared segment endpoints appear once.
            for (int j = 0; j < curves.Length; j++)
            {
                curves[j].Curve.Length(curves[j].CurveRange);
                Point3D[] points = CreateProjectionOptions().SampleCurve(curves[j].Curve, curves[j].CurveRange);
                foreach (Point3D item in points)
                {
                    bool flag = true;
                    for (int k = 0; k < list.Count; k++)
                    {
                        double num = list[k].Distance(item);
                        flag = flag && num > 1E-05;
                    }
                    if (flag)
                    {
                        list.Add(item);
                    }
                }
            }
            // The minimum starts at zero and only decreases, so each coordinate of the corner is
            // at most 0; points all in the positive octant give (0,0,0), and the plane origin
            // becomes (-1,-1,-1).
            foreach (BasePoint3D basePoint3D in list)
            {
                if (basePoint3D.X < x)
                {
                    x = basePoint3D.X;
                }
                if (basePoint3D.Y < y)
                {
                    y = basePoint3D.Y;
                }
                if (basePoint3D.Z < z)
                {
                    z = basePoint3D.Z;
                }
            }
            // The plane origin is placed one unit below that corner on each axis, and it is built
            // from Tangent and an orthogonal vector from Tangent.MakeOrtho.
            MateSectionPlane sectionPlane = new MateSectionPlane(new Plane(new Point3D(x - 1.0, y - 1.0, z - 1.0), Tangent(), Tangent().MakeOrtho()));
            Point3D[] array = sectionPlane.ToPoints(list.ToArray(), null);
            // curves2 stays index-aligned with curves, which the parameter mapping in the
            // snap-back loop relies on.
            CurveGuide[] curves2 = new CurveGuide[curves.Length];
            for (int l = 0; l < curves.Length; l++)
            {
                global::Core.CurveRange edgeCurve = sectionPlane.CreateCurve(curves[l].Curve, curves[l].CurveRange, null);
                CurveGuide curveGuide = new CurveGuide(edgeCurve.Curve, edgeCurve.Interval);
                curves2[l] = curveGuide;
            }
            BasePoint3D[] basePoint3Ds = array;
            SplineCurve spline = CreateSpline(basePoint3Ds);
            SplinewiseData.Positions points2 = spline.Data.Points;
            spline.Interval(points2[0u].Coord, points2[points2.Length - 1u].Coord);
            // The polyline through the mapped points supplies the length used when Anchor has
            // changed.
            PointPolylineChecker polyline = new PointPolylineChecker();
            Point3D[] array2 = array;
            foreach (Point3D point3D in array2)
            {
                polyline.AddPoint(point3D);
            }
            // The dirty flag is cleared, and closedness copied from the guide, before ranges are
            // assigned and the frame applied.
            polyline.IsDirty(false);
            polyline.IsClosed(guide.IsClosed());
            polyline.AssignParameterRanges();
            polyline.ApplyFrame();
            var intersector = new SegmentArrayIntersector(curves2);
            intersector.IsClosed(guide.IsClosed());
            var projected = intersector;
            projected.AssignParameterRanges();
            projected.ApplyFrame();
            // If Anchor is unchanged, points are spread over the real guide from 0 to its total
            // length. Otherwise they are spread over the mapped segments, with the length taken
            // from the mapped polyline.
            PointDistributor distributor = !Anchor().IsChanged ? new PointDistributor(new EdgeCurveProvider(guide), new Interval(0.0, guide.TotalLength()), Anchor(), guide.IsClosed(), Tolerance()) : new PointDistributor(new EdgeCurveProvider(projected), new Interval(0.0, ((SegmentChain)polyline).TotalLength()), Anchor(), projected.IsClosed(), Tolerance());
            distributor.SetPlacement(Anchor().Anchor);
            BaseDirection baseDirection = Normal();
            // Reversed replaces Normal with Tangent crossed with the start frame's X direction,
            // matching the reference direction used when sections are oriented.
            if (Reversed())
            {
                CoordinateSystem startFrame = guide.FrameAt(0d);
                baseDirection = Tangent().CrossProduct(startFrame.DirectionX).NormalizedVector();
            }
            // Spacing comes from the mapped segments through the sampler, Tangent, base direction
            // and Offset, for both distributor choices.
            distributor.SetSpacing(projected.ComputeSweepAngle(Sampler(), Tangent(), baseDirection, Offset()));
            var array3 = distributor.BuildPoints();
            // Frames distributed on the mapped curve are moved back onto the real guide; frames
            // from the unchanged-anchor path are returned as built.
            if (Anchor().IsChanged)
            {
                CoordinateSystem[] array4 = array3;
                foreach (CoordinateSystem me in array4)
                {
                    double num3 = double.MaxValue;
                    Point3D point3D2 = null;
                    Direction direction = null;
                    // A line through the frame origin along Tangent is intersected with each real
                    // segment over line parameters 0 to MaxValue; the nearest hit gives the new
                    // origin and the segment's tangent there.
                    var lineCurve = new LineCurve(new Axis(me.Origin, Tangent()));
                    CurveGuide[] array5 = curves;
                    foreach (CurveGuide curveGuide2 in array5)
                    {
                        var enumerator = curveGuide2.Curve.IntersectCurve(curveGuide2.CurveRange, lineCurve, new Interval(0, double.MaxValue), false, null, false, null);
                        if (enumerator != null)
                        {
                            while (enumerator.MoveNext())
                            {
                                var intersection = enumerator.Current as IntersectCurveData.Intersection;
                                double distance = intersection.Coord.Distance(me.Origin);
                                if (distance < num3)
                                {
                                    num3 = distance;
                                    BasePoint3D coord = intersection.Coord;
                                    point3D2 = coord as Point3D;
                                    direction = curveGuide2.Curve.Tangent(curveGuide2.Curve.Parameterize(point3D2));
                                }
                            }
                        }
                    }
                    // The fallback applies only when no intersection was found. It maps a
                    // parameter linearly between range pairs: a mapped range [0,2] with parameter
                    // 1 is halfway, so the real range [10,20] gives 15. The nearest such
                    // evaluation wins.
                    for (int n = 0; n < curves.Length; n++)
                    {
                        CurveGuide kS = curves[n];
                        if (point3D2 == null)
                        {
                            try
                            {
                                double num4 = (curves2[n].Curve.Parameterize(me.Origin) - curves2[n].CurveRange.Start) / (curves2[n].CurveRange.End - curves2[n].CurveRange.Start) * (kS.CurveRange.End - kS.CurveRange.Start) + kS.CurveRange.Start;
                                Point3D point3D3 = kS.Curve.Eval(num4);
                                double num5 = point3D3.Distance(me.Origin);
                                if (num5 < num3)
                                {
                                    num3 = num5;
                                    point3D2 = point3D3;
                                    direction = kS.Curve.Tangent(num4);
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    // Frames with no intersection and no successful mapping keep their distributed
                    // position.
                    if (point3D2 != null)
                    {
                        me.Origin = point3D2;
                        me.DirectionX = direction;
                        me.RebuildPlanesAndAxes();
                    }
                }
            }
            // The flag is reset just before returning, so RebuildSections may call BuildFrames
            // again.
            isBuilding = false;
            return array3;
        }

        /// <summary>
        /// Применяет текущие параметры к сгенерированным сечениям.
        /// </summary>
        public void RefreshSections()
        {
            // Only the thickness and profile are reapplied; frames and orientation stay as they
            // are.
            sections.ForEach(ApplySettings);
        }

        /// <summary>
        /// Генерирует сечения балки.
        /// </summary>
        public void RebuildSections()
        {
            if (guide == null)
            {
                return;
            }
            // Guide ranges and frame are refreshed in the same order as in BuildDecorations, so
            // BuildFrames samples current geometry.
            if (guide.IsDirty())
            {
                guide.AssignParameterRanges();
            }
            if (guide.IsStale())
            {
                guide.ApplyFrame();
            }
            // Both lists are emptied first, so an early return below leaves no frames or sections.
            frames.Clear();
            sections.Clear();
            CoordinateSystem[] array = new CoordinateSystem[0];
            // isBuilding is true only while BuildFrames runs. A nested call, or one without the
            // tangent or sampler that BuildFrames needs, leaves the array empty and returns below.
            if (!isBuilding && Tangent() != null && Sampler() != null)
            {
                array = BuildFrames();
            }
            if (array == null || array.Length == 0)
            {
                return;
            }
            frames.AddRange(array);
            // No sections are made without a tangent or sampler.
            if (Tangent() == null || Sampler() == null)
            {
                return;
            }
            if (Reversed())
            {
                // This local direction is computed from the first frame, but each section below
                // derives its Y from its own frame.
                var mP = array[0];
                Direction m = Tangent().CrossProduct(mP.DirectionX);
                var rotation = new global::Core.AxisRotationMatrix((Geometry2.Vector)Tangent(), Offset());
                m = (Direction)((Geometry2.Vector)m * rotation);
                mP.ToLocalDirection(m);
                for (int i = 0; i < array.Length; i++)
                {
                    // One section per frame; a depth of zero or less leaves the ChainSweep's own
                    // default thickness.
                    ChainSweep sweep = new ChainSweep();
                    if (Depth().Value > 0)
                    {
                        sweep.Thickness(Depth().Value);
                    }
                    sweep.Axis(array[i]);
                    // The frame is assigned and then replaced by a new coordinate system with
                    // 0.001, so the section works on its own axis, which copies only the frame's
                    // origin and X direction.
                    sweep.Axis(new CoordinateSystem(0.001));
                    sweep.Axis().Origin = new Point3D(array[i].Origin);
                    sweep.Axis().DirectionX = array[i].DirectionX;
                    // Y is Tangent crossed with the frame X; if they are parallel, the NaN result
                    // is replaced by Tangent crossed with the frame Y. Y is then turned by the
                    // Offset rotation and renormalized.
                    sweep.Axis().DirectionY = Tangent().CrossProduct(array[i].DirectionX).NormalizedVector();
                    if (double.IsNaN(sweep.Axis().DirectionY.X) && double.IsNaN(sweep.Axis().DirectionY.Y) && double.IsNaN(sweep.Axis().DirectionY.Z))
                    {
                        sweep.Axis().DirectionY = Tangent().CrossProduct(array[i].DirectionY).NormalizedVector();
                    }
                    sweep.Axis().DirectionY = (Direction)((Geometry2.Vector)sweep.Axis().DirectionY * rotation);
                    sweep.Axis().DirectionY = sweep.Axis().DirectionY.NormalizedVector();
                    sweep.Axis().DirectionZ = new Direction(Tangent());
                    sweep.Axis().RebuildPlanesAndAxes();
                    sweep.Build(Sampler());
                    sections.Add(sweep);
                }
            }
            else
            {
                // All sections share the rotated normal as Y and Tangent as Z; only origin and X
                // come from each frame.
                BaseDirection baseDirection = Normal();
                var rotation2 = new global::Core.AxisRotationMatrix((Geometry2.Vector)Tangent(), Offset());
                baseDirection = (Direction)((Geometry2.Vector)baseDirection * rotation2);
                for (int j = 0; j < array.Length; j++)
                {
                    ChainSweep sweep2 = new ChainSweep();
                    if (Depth().Value > 0)
                    {
                        sweep2.Thickness(Depth().Value);
                    }
                    sweep2.Axis(array[j]);
                    sweep2.Axis(new CoordinateSystem(0.001));
                    sweep2.Axis().Origin = new Point3D(array[j].Origin);
                    sweep2.Axis().DirectionX = array[j].DirectionX;
                    sweep2.Axis().DirectionY = new Direction(baseDirection);
                    sweep2.Axis().DirectionZ = new Direction(Tangent());
                    sweep2.Axis().RebuildPlanesAndAxes();
                    sweep2.Build(Sampler());
                    sections.Add(sweep2);
                }
            }
        }

        /// <summary>
        /// Устанавливает кривую, по которой идет генерация сечений.
        /// </summary>
        /// <param name="chain">Кривая.</param>
        public void SetGuide(SegmentChain chain)
        {
            guide = chain;
        }

        /// <summary>
        /// Генерирует фигуру в указанном документе.
        /// </summary>
        /// <param name="document">Документ.</param>
        /// <returns>Сгенерированные фигуры.</returns>
        public Fragment3D[] CommitFragments(Document document)
        {
            // The collector holds the owner, document and result list so that the ForEach delegate
            // can reach them.
            var collector = new FragmentCollector();
            collector.owner = this;
            collector.document = document;
            collector.collected = new List<Fragment3D>();
            if (sections != null)
            {
                // Sections take stored fragments first, so only the fragments left over are
                // deleted below; for example, 3 stored fragments and 2 sections reuse two and
                // delete one, while 1 fragment and 3 sections reuse one and export two.
                sections.ForEach(collector.CollectFragment);
                if (fragments.Count > 0)
                {
                    var objectCollector = new ObjectCollector();
                    objectCollector.objects = new ObjectArray();
                    fragments.ForEach(objectCollector.AddToObjectArray);
                    // The deletion runs after collection so that reused fragments are already out
                    // of the list; Silent is false for this delete.
                    collector.document.DeleteObjects(objectCollector.objects, new DeleteOptions
                    {
                        Silent = false
                    });
                    fragments.Clear();
                }
            }
            foreach (Fragment3D fragment3D in collector.collected)
            {
                ModelObject modelObject = fragment3D;
                // Each result, reused or new, is regenerated and tagged with the sweep-section
                // source text attribute.
                modelObject.Regenerate(false);
                modelObject.GetAttributes().SetTextAttribute(OperationBase.SourceTag, TextValues.SweepSection);
            }
            return collector.collected.ToArray();
        }

        /// <summary>
        /// Определяет плоскости сечений по опорным объектам модели.
        /// </summary>
        public void UpdateSectionFrames()
        {
            // For each section, every work object is tested against the section axis, and the
            // closest bounding plane found so far sets its thickness and end angles. The distance
            // in num is shared across all work objects of one section, so a later object must be
            // closer to replace the plane.
            foreach (ChainSweep sweep in sections)
            {
                sweep.Axis().RebuildPlanesAndAxes();
                double num = double.MaxValue;
                Plane plane = null;
                Plane plane2 = null;
                for (int i = 0; i < workObjects.Count; i++)
                {
                    if (workObjects[i] is Workplane)
                    {
                        ModelObject obj = workObjects[i];
                        var workplane = obj as Workplane;
                        if (workplane != null)
                        {
                            // A workplane is intersected with the line through the section origin
                            // along its Z axis; the distance from the origin to that point is the
                            // candidate.
                            var point3D = workplane.Geometry.Plane.LineIntersection(
                                new Axis(
                                    sweep.Axis().Origin,
                                    sweep.Axis().DirectionZ.NormalizedVector()));
                            if (point3D != null)
                            {
                                double num2 = point3D.Distance(sweep.Axis().Origin);
                                if (num2 < num)
                                {
                                    num = num2;
                                    plane = new Plane(workplane.Geometry.Plane);
                                }
                            }
                        }
                    }
                    else if (workObjects[i] is Operation)
                    {
                        // The tuple tracks the best hit for this operation, starting at the
                        // current best distance, so only closer hits replace it.
                        var tuple = Tuple.Create(num, (ModelFace)null, (BasePoint3D)null, default(UV));
                        // The test line runs from the solid's start point toward its end point,
                        // and faces are intersected only over parameters 0 to the section
                        // thickness.
                        var lineCurve = new LineCurve(
                            new Axis(
                                sweep.Solid().StartPoint,
                                (sweep.Solid().EndPoint - sweep.Solid().StartPoint).NormalizedVector()));
                        ModelObject modelObject2 = workObjects[i];
                        var operation = modelObject2 as Operation;
                        foreach (ModelBody modelBody in operation.Geometry.Solid)
                        {
                            foreach (ModelFace modelFace in modelBody.Faces)
                            {
                                FaceCurveIntersectionData faceCurveIntersectionData = modelFace.IntersectCurve(lineCurve, 0, sweep.Thickness());
                                if (faceCurveIntersectionData != null && faceCurveIntersectionData.Intersections != null && faceCurveIntersectionData.Intersections.Count() > 0)
                                {
                                    foreach (FaceCurveIntersectionItem faceCurveIntersectionItem in faceCurveIntersectionData.Intersections)
                                    {
                                        bool flag = false;
                                        // Hits where the surface normal is nearly perpendicular to
                                        // the line, with a dot product within 1E-05 of zero, are
                                        // ignored as grazing contacts.
                                        double num3 = modelFace.Surface.Normal(faceCurveIntersectionItem.SurfaceUV) * lineCurve.Line.Direction;
                                        if (num3 < -1E-05 || num3 > 1E-05)
                                        {
                                            flag = true;
                                        }
                                        if (flag && faceCurveIntersectionItem.ParametersOnCurve < tuple.Item1)
                                        {
                                            tuple = Tuple.Create(faceCurveIntersectionItem.ParametersOnCurve, modelFace, (BasePoint3D)faceCurveIntersectionItem.IntersectionPoint, faceCurveIntersectionItem.SurfaceUV);
                                        }
                                    }
                                }
                            }
                        }
                        ModelFace item = tuple.Item2;
                        if (item != null)
                        {
                            num = tuple.Item1;
                            BasePoint3D item2 = tuple.Item3;
                            // The face's plane direction is used when it exists and is non-zero;
                            // otherwise the cross product of the two principal directions at the
                            // hit gives the normal.
                            BaseDirection baseDirection = item.Geometry.PlaneDirection;
                            if (baseDirection == null || baseDirection.Magnitude == 0)
                            {
                                Direction direction = item.Surface.PrincipalDirection1(tuple.Item4);
                                Direction direction2 = item.Surface.PrincipalDirection2(tuple.Item4);
                                if (direction != null && direction2 != null)
                                {
                                    baseDirection = direction.CrossProduct(direction2).NormalizedVector();
                                }
                            }
                            // The normal is flipped to point along the line, so the cutting plane
                            // keeps a consistent side.
                            if (baseDirection * lineCurve.Line.Direction < 0)
                            {
                                baseDirection = baseDirection * -1d;
                            }
                            if (baseDirection != null && baseDirection.Magnitude > 0)
                            {
                                plane = new Plane(item2, baseDirection, baseDirection.MakeOrtho());
                            }
                        }
                    }
                    else if (workObjects[i] is TopolReference)
                    {
                        ModelObject obj2 = workObjects[i];
                        var topolReference = obj2 as TopolReference;
                        // Only edge references are handled; other topology is ignored.
                        if (topolReference.Topol is ModelEdge)
                        {
                            ModelTopol topol = topolReference.Topol;
                            ModelEdge modelEdge = topol as ModelEdge;
                            var lineCurve = new LineCurve(
                                new Axis(
                                    sweep.Solid().StartPoint,
                                    (sweep.Solid().EndPoint - sweep.Solid().StartPoint).NormalizedVector()));
                            // The edge curve is intersected with the solid's start-to-end line,
                            // and the hit nearest the section origin is kept.
                            var intersectData = modelEdge.Curve.IntersectCurve(modelEdge.Interval, lineCurve, new Interval(0, double.MaxValue), false, null, false, null);
                            if (intersectData != null)
                            {
                                while (intersectData.MoveNext())
                                {
                                    IntersectCurveData.Intersection intersection = intersectData.Current as IntersectCurveData.Intersection;
                                    double num4 = intersection.Coord.Distance(sweep.Axis().Origin);
                                    if (num4 < num)
                                    {
                                        Direction direction3 = modelEdge.Curve.Tangent(intersection.Param1);
                                        num = num4;
                                        Direction direction4 = (sweep.Solid().EndPoint - sweep.Solid().StartPoint).NormalizedVector().CrossProduct(direction3).NormalizedVector();
                                        Direction direction5 = direction3.CrossProduct(direction4).NormalizedVector();
                                        // Without Flipped, the plane is spanned by the line
                                        // direction and the edge direction. With Flipped, it is
                                        // built from the edge tangent and the direction
                                        // perpendicular to both the tangent and the line.
                                        if (!Flipped())
                                        {
                                            plane = new Plane(intersection.Coord, lineCurve.Line.Direction, modelEdge.Geometry.Direction);
                                        }
                                        else
                                        {
                                            plane = new Plane(intersection.Coord, direction5, direction3);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // This runs after every work object once any plane has been found, so the
                    // thickness follows the best distance so far and the section is rebuilt with
                    // its current source before angles are taken from the plane.
                    if (plane != null)
                    {
                        sweep.Thickness(num);
                        sweep.Build(sweep.Solid().Source);
                        sweep.Solid().ComputeAnglesFromPlane(plane);
                        sweep.Solid().UpdateSpanAndFrame();
                    }
                }
                // Flipped adds a pass that re-angles the section on a plane built from the guide
                // tangent at the section origin.
                if (Flipped())
                {
                    var param1 = 0.0;
                    Direction direction6 = null;
                    CurveGuide[] array = guide.GetSegments();
                    // Each segment is tried in turn and any failure is skipped, so the last
                    // segment that parameterizes without throwing supplies the tangent.
                    foreach (CurveGuide kS in array)
                    {
                        try
                        {
                            param1 = kS.Curve.Parameterize(sweep.Axis().Origin);
                            direction6 = kS.Curve.Tangent(param1);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // If no segment succeeded, the section's X direction stands in for the
                    // tangent.
                    if (direction6 == null)
                    {
                        direction6 = sweep.Axis().DirectionX;
                    }
                    // The plane is built from the tangent and the direction perpendicular to both
                    // the tangent and the solid's start-to-end direction.
                    var direction7 = (sweep.Solid().EndPoint - sweep.Solid().StartPoint).NormalizedVector()
                        .CrossProduct(direction6)
                        .NormalizedVector();
                    var direction8 = direction6
                        .CrossProduct(direction7)
                        .NormalizedVector();
                    plane2 = new Plane(sweep.Axis().Origin, direction8, direction6);
                    if (plane2 != null)
                    {
                        sweep.Solid().ComputeAnglesFromPlane(plane2);
                        sweep.Solid().UpdateSpanAndFrame();
                    }
                }
            }
        }

        public void SetScale(double scale)
        {
            // Depth is stored as scale times tolerance; with tolerance 0.001, a scale of 500 gives
            // a depth of 0.5.
            Depth().Value = scale * Tolerance();
        }

        public double GetScale()
        {
            // A zero tolerance would divide by zero, so 1.0 is returned; otherwise the result
            // reverses SetScale, so 0.5 / 0.001 gives 500.
            if (Tolerance() == 0.0)
            {
                return 1.0;
            }
            return Depth().Value / Tolerance();
        }

        private void ApplySettings(ChainSweep section)
        {
            // Thickness is set even when depth is zero, unlike RebuildSections, which applies only
            // positive depths.
            section.Thickness(Depth().Value);
            section.Build(Sampler());
        }

        private sealed class FragmentCollector
        {
            public SweepGuide owner;
            public List<Fragment3D> collected;
            public Document document;

            /// <summary>
            /// Takes the oldest stored fragment, removes it from the owner's list, and imports the
            /// section into it. Only when none are left does it export a new fragment to the
            /// document.
            /// </summary>
            internal void CollectFragment(ChainSweep section)
            {
                if (owner.fragments.Count > 0)
                {
                    Fragment3D fragment3D = owner.fragments[0];
                    owner.fragments.RemoveAt(0);
                    section.Import(fragment3D);
                    collected.Add(fragment3D);
                    return;
                }
                collected.Add(section.Export(document));
            }
        }

        private sealed class ObjectCollector
        {
            public ObjectArray objects;

            /// <summary>
            /// Collects fragments into an ObjectArray so they can be passed to
            /// Document.DeleteObjects in one call.
            /// </summary>
            internal void AddToObjectArray(Fragment3D fragment)
            {
                objects.Add(fragment);
            }
        }
    }
}
