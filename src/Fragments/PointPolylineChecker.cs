/*
 * Keeps an editable ordered list of points and turns it into a chain of straight segments between
 * consecutive points. The IsDirty flag decides the closing segment: while true the chain is forced
 * closed and the last point links back to the first; while false it is closed only when the first
 * and last points compare equal with ==. Every edit recomputes closure, then checks for
 * self-crossings and passes the result to IsLocked; Rebuild builds the segments from the points
 * and the stored closed state.
 */
using System;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;
using App.Model.Processing;

namespace Fragments {

    /// <summary>
    /// Ломаная с изменяемыми координатами
    /// </summary>
    public class PointPolylineChecker : SegmentChain {

        #region Fields - Поля

        List<Point3D> _points = new List<Point3D>();
        bool _getLastPointsDirFromStart = true;

        #endregion Fields

        #region Properties

        public new bool IsDirty {
            get => _getLastPointsDirFromStart;
            set {
                _getLastPointsDirFromStart = value;
                updateIsClosed();
            }
        }

        public new int IsStale {
            get => _points.Count;
        }

        #endregion Properties

        #region Ctor

        /// <summary>
        /// Setting IsDirty already forces closure; the base call repeats it directly.
        /// </summary>
        public PointPolylineChecker() {
            this.IsDirty = true;
            base.IsClosed(true);
        }

        #endregion Ctor

        #region Public logic

        #region Addrem

        /// <summary>
        /// A point already present, as judged by List.Contains, is ignored, and neither closure nor
        /// the crossing check is rerun.
        /// </summary>
        public void AddPoint(Point3D point) {
            if (!_points.Contains(point)) {
                _points.Add(point);
                updateIsClosed();
                updateIsEditted();
            }
        }

        /// <summary>
        /// Removes every point; with none left the chain stays closed only if IsDirty is true.
        /// </summary>
        public new void TotalLength() {
            _points.Clear();
            updateIsClosed();
            updateIsEditted();
        }

        /// <summary>
        /// The index must lie in 0..Count, as List.Insert requires; duplicates are ignored as in
        /// AddPoint.
        /// </summary>
        public void InsertPoint(int index, Point3D point) {
            if (!_points.Contains(point)) {
                _points.Insert(index, point);
                updateIsClosed();
                updateIsEditted();
            }
        }

        /// <summary>
        /// Removes length points from index, one by default; a range running past the end throws
        /// before any flag is updated.
        /// </summary>
        public void RemoveRange(int index, int length = 1) {
            _points.RemoveRange(index, length);
            updateIsClosed();
            updateIsEditted();
        }

        public void RemovePoint(Point3D point) {
            _points.Remove(point);
            updateIsClosed();
            updateIsEditted();
        }

        /// <summary>
        /// Removes the last point if there is one; an empty list is left unchanged.
        /// </summary>
        public new void IsClosed() {
            if (_points.Count > 0) {
                _points.RemoveAt(_points.Count - 1);
                updateIsClosed();
                updateIsEditted();
            }
        }

        private void updateIsClosed() {
            if (!IsDirty) {
                if (_points.Count > 1) {
                    base.IsClosed(_points[0] == _points[_points.Count - 1]);
                } else {
                    base.IsClosed(false);
                }
            } else {
                base.IsClosed(true);
            }
        }

        #endregion

        #endregion Public logic

        #region Private logic

        /// <summary>
        /// Each point links to the next, and the last links back to the first only when the chain
        /// is closed: three points give three segments closed, two open. Each segment is a
        /// LineCurve along the unit direction with interval 0..distance. Fewer than two points give
        /// no segments and false.
        /// </summary>
        protected override bool Rebuild() {
            ClearSegments();
            if (_points.Count > 1) {
                for (int i = 0; i < _points.Count; i++) {
                    int index1 = i + 1;
                    if (index1 > (_points.Count - 1) && base.IsClosed()) {
                        index1 = 0;
                    }
                    if (index1 <= _points.Count - 1) {
                        Point3D origin = _points[i];
                        Direction direction = _points[index1] - _points[i];
                        double distance = _points[i].Distance(_points[index1]);

                        direction = direction.NormalizedVector();
                        LineCurve curve = new LineCurve(new Axis(origin, direction));
                        BaseInterval interval = new Interval(0, distance);
                        CurveGuide edge = new CurveGuide(curve, interval);
                        Append(edge);
                    }
                }
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Builds the same segments, choosing the wrap by IsDirty instead of the stored closed
        /// flag, and tests each new segment against all earlier ones.
        /// </summary>
        private void updateIsEditted() {
            bool intersects = false;
            if (_points.Count > 1) {
                List<CurveGuide> segments = new List<CurveGuide>();
                for (int i = 0; i < _points.Count; i++) {
                    int index1 = i + 1;
                    if (index1 > (_points.Count - 1) && IsDirty) {
                        index1 = 0;
                    }
                    if (index1 > _points.Count - 1) {
                        continue;
                    }

                    Point3D origin = _points[i];
                    Direction direction = _points[index1] - _points[i];
                    double distance = _points[i].Distance(_points[index1]);

                    direction = direction.NormalizedVector();
                    LineCurve curve = new LineCurve(new Axis(origin, direction));
                    BaseInterval interval = new Interval(0, distance);
                    CurveGuide segment = new CurveGuide(curve, interval);

                    foreach (CurveGuide previous in segments) {
                        IntersectCurveData data = previous.Curve.IntersectCurve(previous.CurveRange, segment.Curve, segment.CurveRange, false, (BaseBox)null, false, (BaseSurface)null);
                        if (data == null || data.Length == 0) {
                            continue;
                        }
                        foreach (IntersectCurveData.Intersection intersection in data) {
                            // A hit counts only if it lies at least 1E-4 in parameter from both
                            // ends of both segments, so neighbours meeting at a shared vertex are
                            // not crossings. Example: corners A(0,0), B(1,0), C(1,1), D(0,1) in
                            // order A, C, B, D: AC and BD cross at (0.5, 0.5), half-way along
                            // each, so IsLocked receives true.
                            intersects = Math.Abs(intersection.Param1 - previous.CurveRange.Start) >= 1E-4
                                && Math.Abs(intersection.Param1 - previous.CurveRange.End) >= 1E-4
                                && Math.Abs(intersection.Param2 - segment.CurveRange.Start) >= 1E-4
                                && Math.Abs(intersection.Param2 - segment.CurveRange.End) >= 1E-4;
                            if (intersects) {
                                break;
                            }
                        }
                        if (intersects) {
                            break;
                        }
                    }
                    if (intersects) {
                        break;
                    }
                    segments.Add(segment);
                }
            }
            IsLocked(intersects);
        }

        #endregion Private logic
    }
}
