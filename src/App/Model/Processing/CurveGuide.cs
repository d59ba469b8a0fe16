/*
 * Follows one curve between two parameter bounds and builds moving coordinate frames along it.
 * BuildSamples must run first. It walks the parameter range in fixed steps, forward or reversed,
 * and stores a frame at each point, oriented along the tangent from a template frame. It also
 * records the first and last frames as the start and end reflectors. ReflectorAt then rebuilds a
 * frame at any parameter from the nearest earlier sample, and AverageDirection blends this guide's
 * end frame with the next guide's start frame. CreateDecorations draws the covered part of the
 * curve in red, with optional axis arrows for each sample.
 */
using System;
using System.Collections.Generic;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using App.Config;
using Localization2;

namespace App.Model.Processing
{
    /// <summary>
    /// State is filled in stages: the constructor fixes the curve and its range, BuildSamples fills
    /// the samples and both reflectors, and LengthRange must be assigned through its internal
    /// setter before ContainsParameter or MapParameter can give meaningful results.
    /// </summary>
    public class CurveGuide
    {
        /// <summary>
        /// Can be replaced through the internal Curve setter; existing samples and reflectors are
        /// not rebuilt when that happens.
        /// </summary>
        private BaseCurve _curve;

        /// <summary>
        /// Null until BuildSamples runs or the public setter assigns it; ReflectorAt falls back to
        /// it when there are no samples.
        /// </summary>
        private CoordinateSystem _startReflector;

        private CoordinateSystem _endReflector;

        /// <summary>
        /// When true, sampling walks from the range end toward the start and stored parameters are
        /// mirrored, so the guide is traversed against the curve's own direction.
        /// </summary>
        private bool _reversed;

        /// <summary>
        /// Kept in ascending order of stored Parameter in both directions, because reversed
        /// sampling stores mirrored parameters; ReflectorAt relies on that order for its search.
        /// </summary>
        private List<GuideSample> _samples = new List<GuideSample>();

        /// <summary>
        /// The curve's own parameter interval that sampling, evaluation and drawing cover.
        /// </summary>
        private BaseInterval _curveRange;

        /// <summary>
        /// An outside parameter interval that MapParameter maps linearly onto the curve range.
        /// </summary>
        private BaseInterval _lengthRange;

        internal CurveGuide(BaseCurve curve, BaseInterval interval)
        {
            _curve = curve;
            _curveRange = interval;
            Reversed = false;
        }

        /// <summary>
        /// Both bounds are inclusive, so a parameter equal to LengthRange.End still belongs to this
        /// guide.
        /// </summary>
        public bool ContainsParameter(double parameter)
        {
            return LengthRange.Start <= parameter && LengthRange.End >= parameter;
        }

        /// <summary>
        /// Linear map from LengthRange onto CurveRange; for example, LengthRange [100, 200],
        /// CurveRange [0, 1] and parameter 150 give ratio 0.5 and result 0.5. A zero-length
        /// LengthRange makes the double division yield infinity or NaN.
        /// </summary>
        public double MapParameter(double parameter)
        {
            double length = LengthRange.End - LengthRange.Start;
            double ratio = (parameter - LengthRange.Start) / length;
            return CurveRange.Start + (CurveRange.End - CurveRange.Start) * ratio;
        }

        /// <summary>
        /// Finds the first sample whose stored parameter is not below the requested one and builds
        /// a frame at that point from the previous sample's frame. It returns null when the
        /// parameter lies beyond the last sample or only one sample exists.
        /// </summary>
        public CoordinateSystem ReflectorAt(double parameter)
        {
            CoordinateSystem result = null;
            if (_samples.Count > 0)
            {
                // Starting at index 1 guarantees that a previous sample exists to serve as the
                // orientation template.
                for (int i = 1; i < _samples.Count; i++)
                {
                    if (parameter <= _samples[i].Parameter)
                    {
                        // Spline curves are evaluated through this length-ratio conversion of the
                        // parameter; other curve types use the raw parameter.
                        double lengthParameter = _curve.ConvertParamByLengthRatio(parameter);
                        GuideSample previous = _samples[i - 1];
                        Point3D point = _curve.Eval(parameter);
                        if (_curve is SplineCurve)
                        {
                            point = _curve.Eval(lengthParameter);
                        }

                        // Reversed guides mirror the parameter inside the range before evaluating:
                        // with range [0, 10], parameter 3 is evaluated at 7.
                        if (Reversed)
                        {
                            point = _curve.Eval(CurveRange.End - parameter + CurveRange.Start);
                            if (_curve is SplineCurve)
                            {
                                point = _curve.Eval(_curve.ConvertParamByLengthRatio(CurveRange.End - parameter + CurveRange.Start));
                            }
                        }

                        // The tangent follows the same plain, spline and mirrored selection as the
                        // point, so frame position and direction refer to one spot on the curve.
                        Direction direction = _curve.Tangent(parameter);
                        if (_curve is SplineCurve)
                        {
                            direction = _curve.Tangent(_curve.ConvertParamByLengthRatio(parameter));
                        }

                        if (Reversed)
                        {
                            direction = _curve.Tangent(_curveRange.End - parameter + CurveRange.Start);
                            if (_curve is SplineCurve)
                            {
                                direction = _curve.Tangent(_curve.ConvertParamByLengthRatio(CurveRange.End - parameter + CurveRange.Start));
                            }
                        }

                        // Deriving the frame from the previous sample keeps its orientation close
                        // to the sampled frames instead of starting from scratch.
                        result = previous.Reflector.FrameAlongDirection(direction, point);
                        break;
                    }
                }
            }
            else
            {
                // With no samples the stored start frame is returned unchanged, which is null if
                // BuildSamples never ran and nothing was assigned.
                result = StartReflector;
            }

            return result;
        }

        /// <summary>
        /// Builds red display geometry for the covered part of the curve, choosing the method by
        /// curve type. Curve types other than line, circle, spline and ellipse add no curve
        /// geometry, and sample arrows are added only when requested.
        /// </summary>
        public virtual Decoration[] CreateDecorations(bool showSamples = false, bool drawFullCurve = true, double tolerance = 0.1)
        {
            List<Decoration> decorations = new List<Decoration>();
            // A line needs only one segment between the evaluated range endpoints.
            if (_curve is BaseLineCurve)
            {
                DecorationLine decorationLine = new DecorationLine(ResourceStrings.aBs(), new FloatVector(_curve.Eval(_curveRange.Start)),
                    new FloatVector(_curve.Eval(_curveRange.End)));
                decorationLine.Color = System.Drawing.Color.Red;
                decorationLine.LineWidth = 3f;
                decorations.Add(decorationLine);
            }
            else if (_curve is BaseCircleCurve)
            {
                List<Point3D> points = new List<Point3D>();
                List<Pair<double, Point3D>> angledPoints = new List<Pair<double, Point3D>>();
                // The polyline covers the whole circle; the arc portion is cut out of it below by
                // angle.
                _curve.EvalPolyline(tolerance, 0.001, ref points);
                BaseCircleCurve baseCircleCurve = _curve as BaseCircleCurve;
                // This is an exact floating-point comparison, so a range that differs from 2π only
                // by rounding is handled as an arc.
                if (CurveRange.End - CurveRange.Start != 2.0 * Math.PI)
                {
                    double sweep = 0.0;
                    Direction startDirection = _curve.Eval(CurveRange.Start) - baseCircleCurve.Center;
                    Direction endDirection = _curve.Eval(CurveRange.End) - baseCircleCurve.Center;
                    // The arc's sweep is the angle from the start direction to the end direction
                    // about the circle normal; polyline points whose angle from the start exceeds
                    // it lie outside the arc and are dropped.
                    sweep = VectorExtensions.AngleBetween(startDirection, endDirection, baseCircleCurve.Normal, true);
                    foreach (Point3D point in points)
                    {
                        Direction pointDirection = point - baseCircleCurve.Center;
                        double angle = VectorExtensions.AngleBetween(startDirection, pointDirection, baseCircleCurve.Normal, true);
                        if (angle <= sweep)
                        {
                            angledPoints.Add(new Pair<double, Point3D>(angle, point));
                        }
                    }

                    // Sorting by angle puts the kept points in arc order whatever order
                    // EvalPolyline produced them in.
                    angledPoints.Sort((Pair<double, Point3D> first, Pair<double, Point3D> second) => first.Key.CompareTo(second.Key));
                    // The exact start and end points bracket the sampled points, so the drawn arc
                    // reaches both range ends even when no polyline vertex falls on them.
                    angledPoints.Insert(0, new Pair<double, Point3D>(0.0, _curve.Eval(CurveRange.Start)));
                    angledPoints.Add(new Pair<double, Point3D>(sweep, _curve.Eval(CurveRange.End)));
                    // N points give N−1 segments; the index check skips the final point, which has
                    // no successor.
                    for (int i = 0; i < angledPoints.Count; i++)
                    {
                        int next = i + 1;
                        if (next <= angledPoints.Count - 1)
                        {
                            DecorationLine segment = new DecorationLine(ResourceStrings.nD(),
                                new FloatVector(angledPoints[i].Value), new FloatVector(angledPoints[next].Value));
                            segment.LineWidth = 3f;
                            segment.Color = System.Drawing.Color.Red;
                            decorations.Add(segment);
                        }
                    }
                }
                else if (drawFullCurve)
                {
                    // A full circle is drawn only when drawFullCurve is true; otherwise this
                    // branch adds nothing for the curve itself.
                    _curve.EvalPolyline(tolerance, 0.01, ref points);
                    Point3D[] array = points.ToArray();
                    DecorationPolyline decorationPolyline = new DecorationPolyline(ResourceStrings.aJa(), array);
                    decorationPolyline.LineWidth = 3f;
                    decorationPolyline.Color = System.Drawing.Color.Red;
                    decorations.Add(decorationPolyline);
                }
            }
            else if (_curve is BaseSplineCurve)
            {
                List<Point3D> splinePoints = new List<Point3D>();
                // Splines are drawn from the curve's polyline as a whole, without angle trimming
                // and regardless of drawFullCurve.
                _curve.EvalPolyline(tolerance, 0.01, ref splinePoints);
                Point3D[] splineArray = splinePoints.ToArray();
                DecorationPolyline splinePolyline = new DecorationPolyline(ResourceStrings.aJa(), splineArray);
                splinePolyline.LineWidth = 3f;
                splinePolyline.Color = System.Drawing.Color.Red;
                decorations.Add(splinePolyline);
            }
            else if (_curve is BaseEllipseCurve)
            {
                List<Point3D> ellipsePoints = new List<Point3D>();
                List<Pair<double, Point3D>> angledEllipsePoints = new List<Pair<double, Point3D>>();
                // The ellipse is handled exactly like the circle: angles about the ellipse normal
                // select and order the arc points, and the full ellipse depends on drawFullCurve.
                _curve.EvalPolyline(tolerance, 0.001, ref ellipsePoints);
                BaseEllipseCurve baseEllipseCurve = _curve as BaseEllipseCurve;
                if (CurveRange.End - CurveRange.Start != 2.0 * Math.PI)
                {
                    double ellipseSweep = 0.0;
                    Direction ellipseStartDirection = _curve.Eval(CurveRange.Start) - baseEllipseCurve.Center;
                    Direction ellipseEndDirection = _curve.Eval(CurveRange.End) - baseEllipseCurve.Center;
                    ellipseSweep = VectorExtensions.AngleBetween(ellipseStartDirection, ellipseEndDirection, baseEllipseCurve.Normal, true);
                    foreach (Point3D ellipsePoint in ellipsePoints)
                    {
                        Direction ellipsePointDirection = ellipsePoint - baseEllipseCurve.Center;
                        double ellipseAngle = VectorExtensions.AngleBetween(ellipseStartDirection, ellipsePointDirection, baseEllipseCurve.Normal, true);
                        if (ellipseAngle <= ellipseSweep)
                        {
                            angledEllipsePoints.Add(new Pair<double, Point3D>(ellipseAngle, ellipsePoint));
                        }
                    }

                    angledEllipsePoints.Sort((Pair<double, Point3D> first, Pair<double, Point3D> second) => first.Key.CompareTo(second.Key));
                    angledEllipsePoints.Insert(0, new Pair<double, Point3D>(0.0, _curve.Eval(CurveRange.Start)));
                    angledEllipsePoints.Add(new Pair<double, Point3D>(ellipseSweep, _curve.Eval(CurveRange.End)));
                    for (int j = 0; j < angledEllipsePoints.Count; j++)
                    {
                        int nextIndex = j + 1;
                        if (nextIndex <= angledEllipsePoints.Count - 1)
                        {
                            DecorationLine ellipseSegment = new DecorationLine(ResourceStrings.nD(),
                                new FloatVector(angledEllipsePoints[j].Value), new FloatVector(angledEllipsePoints[nextIndex].Value));
                            ellipseSegment.LineWidth = 3f;
                            ellipseSegment.Color = System.Drawing.Color.Red;
                            decorations.Add(ellipseSegment);
                        }
                    }
                }
                else if (drawFullCurve)
                {
                    _curve.EvalPolyline(tolerance, 0.01, ref ellipsePoints);
                    Point3D[] ellipseArray = ellipsePoints.ToArray();
                    DecorationPolyline ellipsePolyline = new DecorationPolyline(ResourceStrings.aJa(), ellipseArray);
                    ellipsePolyline.LineWidth = 3f;
                    ellipsePolyline.Color = System.Drawing.Color.Red;
                    decorations.Add(ellipsePolyline);
                }
            }

            // Each sample adds three axis arrows, so many small steps can produce a large number
            // of decorations.
            if (showSamples && _samples != null && _samples.Count > 0)
            {
                _samples.ForEach(delegate(GuideSample sample) { decorations.AddRange(sample.ToDecorations()); });
            }

            return decorations.ToArray();
        }

        /// <summary>
        /// Fills the sample list by stepping through CurveRange by step, then appends one sample at
        /// the far end of the walk. The step must be positive, since zero would keep the loop from
        /// ending. Because the final sample is always added, the list is never empty afterwards.
        /// The method returns the frame where the walk finishes and sets both reflectors.
        /// </summary>
        public CoordinateSystem BuildSamples(CoordinateSystem frame, double step = 0.01)
        {
            CoordinateSystem result = null;
            // Clearing first makes a repeated call replace the previous samples instead of
            // appending to them.
            _samples.Clear();
            if (_curve is BaseLineCurve)
            {
                if (!Reversed)
                {
                    double parameter = CurveRange.Start;
                    // The tangent is taken once at the start, since a line's direction is the same
                    // everywhere.
                    Direction direction = _curve.Tangent(parameter);
                    // With range [0, 0.025] and step 0.01, samples are taken at 0, 0.01 and 0.02;
                    // the next value, 0.03, ends the loop.
                    while (parameter <= CurveRange.End)
                    {
                        Point3D point = _curve.Eval(parameter);
                        CoordinateSystem reflector = frame.FrameAlongDirection(direction, point);
                        reflector.RebuildPlanesAndAxes();
                        GuideSample sample = new GuideSample();
                        sample.Reflector = reflector;
                        sample.Parameter = parameter;
                        _samples.Add(sample);
                        parameter += step;
                    }

                    // The end sample is added even if the last step landed exactly on End, which
                    // then gives two samples at the same point. For lines its stored Parameter is
                    // the value after the last step, 0.03 in the example above, not End itself.
                    Point3D endPoint = _curve.Eval(CurveRange.End);
                    CoordinateSystem endFrame = frame.FrameAlongDirection(direction, endPoint);
                    endFrame.RebuildPlanesAndAxes();
                    GuideSample endSample = new GuideSample();
                    endSample.Reflector = endFrame;
                    endSample.Parameter = parameter;
                    _samples.Add(endSample);
                }
                else
                {
                    // The reversed walk starts at End and stores End − parameter + Start; with
                    // range [0, 1], parameter 1 is stored as 0 and 0.99 as 0.01, so stored values
                    // still ascend.
                    double parameter = CurveRange.End;
                    Direction direction = _curve.Tangent(parameter);
                    while (parameter >= _curveRange.Start)
                    {
                        Point3D point = _curve.Eval(parameter);
                        CoordinateSystem reflector = frame.FrameAlongDirection(direction, point);
                        GuideSample sample = new GuideSample();
                        sample.Reflector = reflector;
                        sample.Parameter = CurveRange.End - parameter + CurveRange.Start;
                        _samples.Add(sample);
                        parameter -= step;
                    }

                    Point3D startPoint = _curve.Eval(CurveRange.Start);
                    CoordinateSystem startFrame = frame.FrameAlongDirection(direction, startPoint);
                    GuideSample startSample = new GuideSample();
                    startSample.Reflector = startFrame;
                    // The mirrored value uses the parameter left after the last decrement, so it
                    // can exceed End.
                    startSample.Parameter = CurveRange.End - parameter + CurveRange.Start;
                    _samples.Add(startSample);
                }
            }
            else if (!Reversed)
            {
                double parameter = CurveRange.Start;
                while (parameter <= CurveRange.End)
                {
                    Point3D point = _curve.Eval(parameter);
                    // Curved types take a fresh tangent at each step, since their direction
                    // changes along the curve.
                    Direction tangent = _curve.Tangent(parameter);
                    CoordinateSystem reflector = frame.FrameAlongDirection(tangent, point);
                    reflector.RebuildPlanesAndAxes();
                    GuideSample sample = new GuideSample();
                    sample.Parameter = parameter;
                    sample.Reflector = reflector;
                    _samples.Add(sample);
                    parameter += step;
                }

                // Unlike the line branch, the end sample here is stored with Parameter exactly
                // equal to End.
                parameter = _curveRange.End;
                Point3D endPoint = _curve.Eval(parameter);
                Direction endTangent = _curve.Tangent(parameter);
                CoordinateSystem endFrame = frame.FrameAlongDirection(endTangent, endPoint);
                endFrame.RebuildPlanesAndAxes();
                GuideSample endSample = new GuideSample();
                endSample.Parameter = parameter;
                endSample.Reflector = endFrame;
                _samples.Add(endSample);
            }
            else
            {
                double parameter = CurveRange.End;
                while (parameter >= CurveRange.Start)
                {
                    Point3D point = _curve.Eval(parameter);
                    Direction tangent = _curve.Tangent(parameter);
                    CoordinateSystem reflector = frame.FrameAlongDirection(tangent, point);
                    GuideSample sample = new GuideSample();
                    // Parameters are mirrored as in the reversed line branch, so ReflectorAt can
                    // search them in ascending order.
                    sample.Parameter = CurveRange.End - parameter + CurveRange.Start;
                    sample.Reflector = reflector;
                    _samples.Add(sample);
                    parameter -= step;
                }

                // The last sample of a reversed walk sits at the curve's start point, so
                // EndReflector marks the end of the traversal, not of the curve's
                // parameterization.
                parameter = CurveRange.Start;
                Point3D startPoint = _curve.Eval(parameter);
                Direction startTangent = _curve.Tangent(parameter);
                CoordinateSystem startFrame = frame.FrameAlongDirection(startTangent, startPoint);
                GuideSample startSample = new GuideSample();
                startSample.Parameter = CurveRange.End - parameter + CurveRange.Start;
                startSample.Reflector = startFrame;
                _samples.Add(startSample);
            }

            if (_samples.Count > 0)
            {
                // The returned frame and EndReflector are the same object, the frame where this
                // guide's traversal finishes.
                result = _samples[_samples.Count - 1].Reflector;
                StartReflector = _samples[0].Reflector;
                EndReflector = _samples[_samples.Count - 1].Reflector;
            }

            return result;
        }

        /// <summary>
        /// Expresses a local direction in this guide's end frame and in the next guide's start
        /// frame, normalizes both and returns their normalized sum, the bisector at the joint. Both
        /// guides must have reflectors set, normally by BuildSamples.
        /// </summary>
        public Direction AverageDirection(CurveGuide next, Direction direction)
        {
            CoordinateSystem endFrame = EndReflector;
            CoordinateSystem startFrame = next.StartReflector;
            Direction endDirection = endFrame.ToGlobalDirection(direction).NormalizedVector();
            Direction startDirection = startFrame.ToGlobalDirection(direction).NormalizedVector();
            return (endDirection + startDirection).NormalizedVector();
        }

        /// <summary>
        /// Pairs a stored parameter, mirrored for reversed guides, with the frame built at that
        /// point.
        /// </summary>
        private class GuideSample
        {
            private CoordinateSystem _reflector;

            private double _parameter;

            public CoordinateSystem Reflector
            {
                get { return _reflector; }
                set { _reflector = value; }
            }

            public double Parameter
            {
                get { return _parameter; }
                set { _parameter = value; }
            }

            /// <summary>
            /// Produces three 300-unit arrows from the frame origin: X in green, Y in red, Z in
            /// blue.
            /// </summary>
            public Decoration[] ToDecorations()
            {
                List<Decoration> list = new List<Decoration>();
                list.AddRange(GeometryHelpers.CreateArrowDecorations(Reflector.DirectionX, Reflector.Origin, 300.0, System.Drawing.Color.Green, 2f, 2f));
                list.AddRange(GeometryHelpers.CreateArrowDecorations(Reflector.DirectionY, Reflector.Origin, 300.0, System.Drawing.Color.Red, 2f, 2f));
                list.AddRange(GeometryHelpers.CreateArrowDecorations(Reflector.DirectionZ, Reflector.Origin, 300.0, System.Drawing.Color.Blue, 2f, 2f));
                return list.ToArray();
            }
        }

        public CoordinateSystem StartReflector
        {
            get { return _startReflector; }

            set { _startReflector = value; }
        }

        public CoordinateSystem EndReflector
        {
            get { return _endReflector; }

            set { _endReflector = value; }
        }

        /// <summary>
        /// The internal setter changes only the flag; samples built earlier keep their old
        /// direction until BuildSamples runs again.
        /// </summary>
        public bool Reversed
        {
            get { return _reversed; }

            internal set { _reversed = value; }
        }

        public BaseCurve Curve
        {
            get { return _curve; }

            internal set { _curve = value; }
        }

        public BaseInterval CurveRange
        {
            get { return _curveRange; }

            internal set { _curveRange = value; }
        }

        /// <summary>
        /// Must be assigned before ContainsParameter or MapParameter is used.
        /// </summary>
        internal BaseInterval LengthRange
        {
            get { return _lengthRange; }

            set { _lengthRange = value; }
        }
    }
}
