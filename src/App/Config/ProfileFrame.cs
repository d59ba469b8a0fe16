/*
 * Models a plate fragment as 3D outline geometry and fits it to planes and to a second plate. The
 * data comes from the fragment's reference profiles and its main LCS. Construction and Rebuild run
 * CalcVertices, then CalcContourAxises, then CalcContourLines, in that order. Together they yield
 * the shifted contour vertices, a four-corner box in the LCS YZ plane, lines along each edge and
 * an origin axis along the LCS X direction, whose origin is then moved to the location origin.
 * FitToPlane intersects the contour lines and origin axis with a plane and packs the bend data
 * into a BodyBase. The static BuildContact clones two frames, may turn both boxes toward their
 * common normal, and builds a SketchFace from their nearest box edges or, for parallel axes, from
 * widths measured along the line between their origins.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

using App.Dialogs;
using Localization2;

using Direction = TFlex.Model.Model3D.Geometry.Direction;
using Plane = TFlex.Model.Model3D.Geometry.Plane;
using Point3D = TFlex.Model.Model3D.Geometry.Point3D;
using Axis = TFlex.Model.Model3D.Geometry.Axis;
using ModelFace = TFlex.Model.Model3D.Geometry.ModelFace;

namespace App.Config
{
    /// <summary>
    /// Instances are mutable: Rebuild and PlaceBoxAlong replace the lists below, so code that keeps
    /// a list from an earlier call may see it emptied or outdated.
    /// </summary>
    public class ProfileFrame
    {
        /// <summary>
        /// Source fragment; Rebuild does nothing while it is null, and the size variables read in
        /// CalcVertices, GetOriginPoint and MeasureDistance come from it.
        /// </summary>
        Fragment3D _Fragm;
        /// <summary>
        /// Profile found in the fragment by FragmentHelper; its PlaneDirection becomes the
        /// direction of every vertex axis and the normal of every contour line.
        /// </summary>
        Profile _ContourProfile;
        /// <summary>
        /// Points of the first body of the first reference profile's sheet contour, shifted by the
        /// offset from the MainLcs origin to the location origin; their order defines the closed
        /// contour.
        /// </summary>
        List<Point3D> _Vertices;
        /// <summary>
        /// One axis per vertex; CalcContourAxises appends, so callers replace the list before
        /// calling it.
        /// </summary>
        List<Axis> _ContourAxises;
        /// <summary>
        /// One line per consecutive vertex pair, the last wrapping back to the first; FitToPlane
        /// intersects these with the bend plane.
        /// </summary>
        List<PlaneIntersector> _ContourLines;
        FragmentReferences _RefProfiles;

        List<Pair<Point3D, Point3D>> _MiddleLinesLocation;
        /// <summary>
        /// Taken from the reference set's MainLcs; when it is null no box is built, no origin axis
        /// is set and GetOriginPoint returns the zero point.
        /// </summary>
        LCS _TargetLCS;

        /// <summary>
        /// Starts at the LCS origin along LCS X (CalcContourAxises), then has its origin replaced
        /// by _LocationOrigin after each rebuild or box turn.
        /// </summary>
        Axis _OriginAxis;
        /// <summary>
        /// Box edges as lines whose normal is the LCS X direction; these, not the vertex lines, are
        /// what edge searches and BuildContact use.
        /// </summary>
        List<PlaneIntersector> _ContourLinesLocation;
        /// <summary>
        /// Opposite box edges paired as (0,2) and (1,3), filled only when the box gives exactly
        /// four edges; PickAdjacentEdges and RecalcForAuptAndUpper index both pairs directly.
        /// </summary>
        List<Pair<PlaneIntersector, PlaneIntersector>> _ParallelLinesLocation;

        /// <summary>
        /// Box corners in the order they are walked round the rectangle, so consecutive entries
        /// share an edge.
        /// </summary>
        Point3D[] _BoxPoints;
        // В случае, если координаты начала локальной системы координат пьесы искусственно переопределены
        BasePoint3D _LocationOrigin;
        bool _Captured;


        #region Properties
        /// <summary>
        /// Get - origin axis, отредактированной пластины
        /// </summary>
        public Axis OriginAxis {
            get 
            {
                return _OriginAxis; 
            }
         }

        /// <summary>
        /// Returns the reference set itself; Clone passes the same object on, so clones share it.
        /// </summary>
        public FragmentReferences Context {
            get {
                return _RefProfiles;
            }
        }

        /// <summary>
        /// Returns the live list: Rebuild clears it in place before assigning a fresh one, so a
        /// list taken from here earlier ends up empty after a rebuild.
        /// </summary>
        public List<PlaneIntersector> ContourEdges {
            get {
                return _ContourLinesLocation;
            }
        }
        #endregion Properties

        #region Constructor
        /// <summary>
        /// The copy is rebuilt from the same fragment, origin and reference set without
        /// re-capturing, so its lists are new and separate. Box turns done by PlaceBoxAlong on the
        /// source are not carried over. BuildContact relies on this to change frames without
        /// touching the caller's.
        /// </summary>
        public ProfileFrame Clone()
        {   
            return new ProfileFrame(_Fragm, _LocationOrigin, _RefProfiles);
        }

        /// <summary>
        /// With a reference set given it is reused (Rebuild(false)); otherwise Rebuild captures a
        /// new one. With org null, Rebuild derives the origin after the geometry is computed, so
        /// vertices and box are then not shifted.
        /// </summary>
        public ProfileFrame(Fragment3D fragm, BasePoint3D org, FragmentReferences rp = null )
        {
            _LocationOrigin = org;

            _Vertices = new List<Point3D>();
            _ContourAxises = new List<Axis>();
            _ContourLines = new List<PlaneIntersector>();
            _MiddleLinesLocation = new List<Pair<Point3D, Point3D>>();

            _Fragm = fragm;
            _RefProfiles = rp;

            if (_RefProfiles != null) {
                Rebuild(false);
            } else {
                Rebuild(true);
            }

            if (_LocationOrigin != null && _OriginAxis != null) {
                _OriginAxis.Origin = new Point3D(_LocationOrigin);
            }

        }


        /// <summary>
        /// Recomputes the vertex, axis and line lists from _Fragm. With isrecapturePlate false an
        /// existing reference set is kept, while a missing one is captured anyway.
        /// </summary>
        public void Rebuild(bool isrecapturePlate = true) 
        {
            if (_Fragm != null) {
                // New lists are required because CalcContourAxises and CalcContourLines append to
                // these rather than clearing them.
                _Vertices = new List<Point3D>();
                _ContourAxises = new List<Axis>();
                _ContourLines = new List<PlaneIntersector>();

                // Cleared in place rather than replaced, which also empties any list handed out
                // earlier through ContourEdges.
                _ContourLinesLocation?.Clear();
                _ParallelLinesLocation?.Clear();

                // Keeps the box size but drops the old corners; the slots stay null unless
                // CalcVertices finds a SheetBox and refills the box.
                if (_BoxPoints != null) {
                    _BoxPoints = new Point3D[_BoxPoints.Length];
                }

                if (isrecapturePlate || _RefProfiles == null) {
                    // перезахватываем пластину с новым refprofiles
                    _RefProfiles = new FragmentReferences(_Fragm);
                }

                if (_RefProfiles != null) {
                    _ContourProfile = FragmentHelper.FindProfile(_Fragm);
                    _TargetLCS = _RefProfiles.MainLcs;
                    CalcVertices();
                    CalcContourAxises();
                    CalcContourLines();
                } 

                // Only a missing origin is derived, so an origin given to the constructor survives
                // every rebuild; this runs after CalcVertices, so a derived origin does not shift
                // the vertices on the first build.
                if (_LocationOrigin == null ) {
                    // start location == center
                    Point3D temp =  GetOriginPoint();
                    _LocationOrigin = temp;
                }

                if (_LocationOrigin != null && _OriginAxis != null) {
                    _OriginAxis.Origin = new Point3D(_LocationOrigin);
                }
            }
        }

        /// <summary>
        /// Unlike the other constructor, this one computes the origin before CalcVertices, so the
        /// vertices and box are shifted by the offset from the MainLcs origin to that centre.
        /// </summary>
        public ProfileFrame(Fragment3D fragm, FragmentReferences rp = null )  {
            _Vertices = new List<Point3D>();
            _ContourAxises = new List<Axis>();
            _ContourLines = new List<PlaneIntersector>();
            _MiddleLinesLocation = new List<Pair<Point3D, Point3D>>();

            _Fragm = fragm;

            if (rp == null)
            {
                _RefProfiles = new FragmentReferences(fragm);
            }
            else
            {
                _RefProfiles = rp;
            }

            if (_RefProfiles != null) {
                _ContourProfile = FragmentHelper.FindProfile(fragm);
                _TargetLCS = _RefProfiles.MainLcs;
                Point3D cntr = GetOriginPoint();
                _LocationOrigin = cntr;
                CalcVertices();
                CalcContourAxises();
                CalcContourLines();
            }

            // Relies on CalcContourAxises having created _OriginAxis, which happens only when the
            // reference set has a MainLcs.
            _OriginAxis.Origin = _LocationOrigin == null ? _OriginAxis.Origin : new Point3D(_LocationOrigin);
        }
        #endregion Constructor

        /// <summary>
        /// Turns the location box about the given axis and rebuilds the edge data from it; the
        /// vertex lists are left as they are.
        /// </summary>
        public void PlaceBoxAlong(Axis axis, double height)
        {
            Geometry2.Matrix temp = null;

            // With fewer than two corners temp stays null. At index 0 corners 0 and 1 are combined
            // and index jumps to 1, so the loop resumes at corner 2 and appends each remaining
            // corner.
            if (_BoxPoints.Length > 1) {
                for (int index = 0; index < _BoxPoints.Length; index++) {
                    if (index == 0) {
                        temp = (Geometry2.Vector)(BasePoint3D)_BoxPoints[0] & (Geometry2.Vector)(BasePoint3D)_BoxPoints[1];
                        index = 1;
                    } else {
                        temp += (Geometry2.Vector)(BasePoint3D)_BoxPoints[index];
                    }
                }
            }

            // The collected corners are turned about the axis by the given angle in degrees (the
            // caller passes the angle to the other plate's edge) and replace the box, which is
            // always sized to four points here.
            Geometry2.Matrix res = (Geometry2.Matrix)new Shapes.TransformMatrix((Geometry2.Vector)axis.Origin, (Geometry2.Vector)axis.Direction, height) * temp;
            _BoxPoints = new Point3D[4];
            // Only the axis and line lists are reset; _Vertices is untouched, so the vertex axes
            // and _ContourLines are rebuilt from the unturned vertices, and only
            // _ContourLinesLocation and the parallel pairs reflect the turn.
            _ContourAxises = new List<Axis>();
            _ContourLines = new List<PlaneIntersector>();
            // Each result column is read back as a corner; a column that converts to null leaves
            // its slot empty.
            for (int index = 0; index < res.RowCount(); index++) {
                Point3D point = (Point3D)res.GetColumn(index);
                if ((BasePoint3D)point != null) {
                    _BoxPoints[index] = point;
                }
            }
            _Captured = true;

            CalcContourAxises();
            CalcContourLines();

            // CalcContourAxises put the origin axis back at the LCS origin, so it is moved again
            // to the location origin.
            if (_LocationOrigin != null) {
                _OriginAxis.Origin = new Point3D(_LocationOrigin);
            }
        }

        /// <summary>
        /// Returns the box edges whose plane normal makes the smallest angle with the axis
        /// direction, in contour order. Angles within 0.1 of the minimum count as ties. For
        /// example, angles 10, 10.05, 80 and 80 keep the first two edges. An empty box gives an
        /// empty list.
        /// </summary>
        public List<PlaneIntersector> FindNearestEdges(Axis axis)
        {
            double minAngle = double.PositiveInfinity;
            List<PlaneIntersector> lines = new List<PlaneIntersector>();
            List<Pair<PlaneIntersector, double>> lnslen = new List<Pair<PlaneIntersector, double>>();
            foreach (PlaneIntersector line in _ContourLinesLocation) {
                // cause axes is a general line, not a vector
                double angle = VectorMath.AngleBetween(line.PlaneNormal(), new Direction(axis.Direction), false);
                Pair<PlaneIntersector, double> x = new Pair<PlaneIntersector, double>(line, angle);
                lnslen.Add(x);
                if (angle < minAngle) {
                    minAngle = angle;
                }
            }
            lnslen.FindAll((c) => c.Value <= (minAngle + 0.1) && c.Value >= (minAngle - 0.1))?.ForEach(x =>{
                lines.Add(x.Key);
            });
            return lines;
        }

        /// <summary>
        /// Scores every box edge by the dot product of its plane normal with that of a line through
        /// the origin. The line is built from the given direction and normal. After sorting by
        /// absolute dot, the most parallel or antiparallel edge comes first: dots 0.98, -0.99, 0.1,
        /// 0 put the -0.99 edge first. That edge's partner from the parallel pairs is added next,
        /// or the second-ranked edge if it has none. Needs at least two box edges and both parallel
        /// pairs, which are indexed directly.
        /// </summary>
        public List<PlaneIntersector> PickAdjacentEdges(Direction direction, Direction normal)
        {
            List<PlaneIntersector> l = new List<PlaneIntersector>();

            List<Pair<PlaneIntersector, double>> lnslen = new List<Pair<PlaneIntersector, double>>();
            PlaneIntersector line = new PlaneIntersector(new Point3D(_OriginAxis.Origin), direction, normal);
            if (line.Plane != null) {
                foreach (PlaneIntersector contourline in _ContourLinesLocation) {
                    double angle = VectorMath.Dot(line.PlaneNormal(), contourline.PlaneNormal());
                    Pair<PlaneIntersector, double> x = new Pair<PlaneIntersector, double>(contourline, angle);
                    lnslen.Add(x);
                }
                lnslen.Sort((c, e) => Math.Abs(e.Value).CompareTo(Math.Abs(c.Value)));

                var x0 = lnslen[0].Key;
                PlaneIntersector x1 = null;
                if (_ParallelLinesLocation[0].Key.Id == x0.Id) {
                    x1 = _ParallelLinesLocation[0].Value;
                }else if (_ParallelLinesLocation[0].Value.Id == x0.Id) {
                    x1 = _ParallelLinesLocation[0].Key;
                }else if (_ParallelLinesLocation[1].Key.Id == x0.Id) {
                    x1 = _ParallelLinesLocation[1].Value;
                }else if (_ParallelLinesLocation[1].Value.Id == x0.Id) {
                    x1 = _ParallelLinesLocation[1].Key;
                }
                l.Add(x0);
                if (x1 != null) {
                    l.Add(x1);
                } else {
                    l.Add(lnslen[1].Key);
                }

            }
            return l;
        }

        /// <summary>
        /// Fills _Vertices and _BoxPoints from the first reference profile. Both are offset by dir,
        /// the vector from the MainLcs origin to the location origin, when an origin is set.
        /// </summary>
        private void CalcVertices()
        {
            Direction dir = null;
            if (_RefProfiles != null && _LocationOrigin != null && _RefProfiles.MainLcs != null) {
                dir = (Direction)(_LocationOrigin - _RefProfiles.MainLcs.Geometry.Origin);
            }

            if (_RefProfiles != null && _RefProfiles.Profiles.Count() > 0) {
                ReferenceProfile profile = _RefProfiles.Profiles[0];

                if (((Profile)profile).Geometry.SheetContour != null 
                    && ((ModelBodies)((Profile)profile).Geometry.SheetContour).Length > 0 
                    && ((BaseBody)((ModelBodies)((Profile)profile).Geometry.SheetContour)[0]).Vertices != null) {
                    // Each vertex is resolved through CreateReference().Topol, and only references
                    // that resolve to a ModelVertex contribute a point.
                    foreach(BaseVertex vertex in ((BaseBody)((ModelBodies)((Profile)profile).Geometry.SheetContour)[0]).Vertices) {
                        if (vertex is ModelVertex) {
                            if (((ModelVertex)vertex).CreateReference() != null) {
                                if (((ModelVertex)vertex).CreateReference().Topol != null) {
                                    if (((ModelVertex)vertex).CreateReference().Topol is ModelVertex) {
                                        ModelTopol mt = ((ModelVertex)vertex).CreateReference().Topol;
                                        Point3D point = new Point3D(((ModelVertex)mt).Point);
                                        if ((BaseDirection)dir != null) {
                                            point += dir;
                                        }
                                        _Vertices.Add(point);
                                    }
                                }
                            }
                        }
                    }
                }

                // The SheetBox is checked only for presence; the box size comes from two fragment
                // variables. If either is missing or there is no LCS, the four slots stay null.
                if (((Profile)profile).Geometry.SheetBox != null) {
                    _BoxPoints = new Point3D[4];
                    var l = A.AttributeFinder.GetFragmentVariableValue(_Fragm, FragmentHelper.LookupKey005, false, false, true);
                    var h = A.AttributeFinder.GetFragmentVariableValue(_Fragm, FragmentHelper.LookupKey006, false, false, true);
                    if (l != null && h != null ) {
                        if (_TargetLCS != null) {
                            Direction len = new Direction(_TargetLCS.Geometry.DirectionY.NormalizedVector());
                            Direction h1 = new Direction(_TargetLCS.Geometry.DirectionZ.NormalizedVector());
                            Point3D po = new Point3D(_TargetLCS.Geometry.Origin);

                            // Each variable is divided by 2000, halving it and scaling it down by
                            // 1000, so the corners sit at plus or minus half the length along LCS
                            // Y and half the height along LCS Z. For example, l = 400 and h = 200
                            // give offsets of 0.2 and 0.1.
                            Point3D p1 = po + VectorMath.Scale(len, -1 * l.GetParameter().Value / 2000) + VectorMath.Scale(h1, h.GetParameter().Value / 2000);
                            Point3D p2 = po + VectorMath.Scale(len, l.GetParameter().Value / 2000) + VectorMath.Scale(h1, h.GetParameter().Value / 2000);
                            Point3D p3 = po + VectorMath.Scale(len, -1 * l.GetParameter().Value / 2000) + VectorMath.Scale(h1, -1 * h.GetParameter().Value / 2000);
                            Point3D p4 = po + VectorMath.Scale(len, l.GetParameter().Value / 2000) + VectorMath.Scale(h1, -1 * h.GetParameter().Value / 2000);
                            // Stored as p1, p2, p4, p3 (top-left, top-right, bottom-right,
                            // bottom-left) so the edges run round the rectangle, and edges 0/2 and
                            // 1/3 are the opposite pairs that CalcContourLines builds.
                            _BoxPoints[0] = p1;
                            _BoxPoints[1] = p2;
                            _BoxPoints[2] = p4;
                            _BoxPoints[3] = p3;

                            if ((BaseDirection)dir != null) {
                                _BoxPoints[0] = _BoxPoints[0] + dir;
                                _BoxPoints[1] = _BoxPoints[1] + dir;
                                _BoxPoints[2] = _BoxPoints[2] + dir;
                                _BoxPoints[3] = _BoxPoints[3] + dir;
                            }
                        }
                    }
                }
            }
        }


        
        /// <summary>
        /// Appends one axis per vertex along the profile's plane direction, then replaces
        /// _OriginAxis with a fresh axis at the LCS origin along LCS X, discarding any earlier
        /// origin move.
        /// </summary>
        private void CalcContourAxises()
        {
            if (_Vertices.Count > 0) {
                foreach (Point3D vertex in _Vertices){
                    Axis axis = new Axis(vertex, _ContourProfile.Geometry.PlaneDirection);
                    _ContourAxises.Add(axis);
                }
            }

            if (_RefProfiles != null && _TargetLCS != null) {
                Axis axis = new Axis(_TargetLCS.Geometry.Origin, _TargetLCS.Geometry.DirectionX);
                _OriginAxis = axis;
            }
        }

        /// <summary>
        /// With four vertices the lines run 0→1, 1→2, 2→3 and 3→0; no vertices means no lines.
        /// </summary>
        private void CalcContourLines()
        {
            for (int index = 0; index < _Vertices.Count; index++) {
                BasePoint3D nextpoint = index != _Vertices.Count - 1 ? _Vertices[index + 1] : _Vertices[0];
                Direction dir = SurfaceHelpers.DirectionBetweenPoints(_Vertices[index], nextpoint);
                Direction normal = new Direction(_ContourProfile.Geometry.PlaneDirection);
                PlaneIntersector line = new PlaneIntersector(_Vertices[index], normal, dir);
                _ContourLines.Add(line);
            }


            // ВСЯ НАДЕЖДА ЛИШЬ НА БОКС --- FOR UPPER * UNDER -----------
            _ContourLinesLocation = new List<PlaneIntersector>();
            if (_BoxPoints != null && _TargetLCS != null) {
                for (int index = 0; index < _BoxPoints.Length; index++) {
                    BasePoint3D nextpoint = index != _BoxPoints.Length - 1 ? _BoxPoints[index + 1] : _BoxPoints[0];
                    Direction dir = SurfaceHelpers.DirectionBetweenPoints(_BoxPoints[index], nextpoint);
                    Direction normal = new Direction(_TargetLCS.Geometry.DirectionX);
                    PlaneIntersector line = new PlaneIntersector(_BoxPoints[index], normal, dir);
                    _ContourLinesLocation.Add(line);
                }

                _ParallelLinesLocation = new List<Pair<PlaneIntersector, PlaneIntersector>>();
                if (_ContourLinesLocation.Count == 4) {
                    Pair<PlaneIntersector, PlaneIntersector> line1 = new Pair<PlaneIntersector, PlaneIntersector>(_ContourLinesLocation[0], _ContourLinesLocation[2]);
                    Pair<PlaneIntersector, PlaneIntersector> line2 = new Pair<PlaneIntersector, PlaneIntersector>(_ContourLinesLocation[1], _ContourLinesLocation[3]);
                    _ParallelLinesLocation.Add(line1);
                    _ParallelLinesLocation.Add(line2);
                }
            }
        }

        /// <summary>
        /// Intersects the face's plane with an axis through the MainLcs origin along the first
        /// profile's plane direction; returns null when the face has no plane geometry.
        /// </summary>
        public Point3D IntersectFace(ModelFace modelFace)
        {
            Point3D point = null;
            Axis axis = new Axis(new Point3D(_RefProfiles.MainLcs.Geometry.Origin),new Direction(((Profile)_RefProfiles.Profiles[0]).Geometry.PlaneDirection));
            if (modelFace.Geometry != null && modelFace.Geometry.Plane != null) {
                point = modelFace.Geometry.Plane.LineIntersection(axis);
            }

            return point;
        }

        /// <summary>
        /// Starts at the LCS origin. Unless the LCS name (the original name for a ReferenceLCS)
        /// equals ResourceStrings.Zv(), the point moves to the midpoint between a point ahead along
        /// X and a point behind it. The point ahead lies at l+h and the one behind at r, both
        /// multiplied by the converter scale. The result passes through CorrectPoint.
        /// </summary>
        public Point3D GetOriginPoint()
        {
            if (_TargetLCS != null) {
                UnitConverter converter = new UnitConverter(((ModelObject)_TargetLCS).Document);
                double __scale = 1 / converter.Scale;
                Point3D location = null;
                if ((BasePoint3D)location == null) {
                    location = new Point3D(_TargetLCS.Geometry.Origin);
                }

                string nam = ((ModelObject)_TargetLCS).Name;
                if (_TargetLCS is ReferenceLCS) {
                    LCS lcs = _TargetLCS;
                    nam = ((ReferenceLCS)lcs).OriginalName;
                }

                if (nam != ResourceStrings.Zv()) {
                    FragmentVariableValue l = _Fragm.GetVariableValue(FragmentHelper.PositiveVariableName, false);
                    FragmentVariableValue r = _Fragm.GetVariableValue(FragmentHelper.LookupKey008, false);
                    FragmentVariableValue h = _Fragm.GetVariableValue(FragmentHelper.LookupKey007, false);
                    if (l != null && r != null && h != null) {
                        Direction dirX = new Direction(_TargetLCS.Geometry.DirectionX.NormalizedVector());
                        // Example with scale 1, l = 100, h = 20 and r = 40: hp is at +120 and lp
                        // at -40 along X, so the midpoint lands at +40, which is (l + h - r) / 2.
                        Point3D hp = location + (BaseDirection)dirX * ((l.RealValue.Value + h.RealValue.Value) / __scale);
                        Point3D lp = location + (BaseDirection)dirX * ((0 - r.RealValue.Value) / __scale);
                        location = lp + (BaseDirection)((BasePoint3D)hp - (BasePoint3D)lp) / 2;
                    }
                }

                if ((BasePoint3D)location != null) {
                    location = CorrectPoint(location);
                }

                return location;
            }


            return new Point3D(0, 0, 0);
        }

        /// <summary>
        /// Returns half of l + r + h minus the distance from the corrected point to the origin
        /// point, or -1 when any variable is missing. For example, l = 100, r = 40 and h = 20 give
        /// 80, and a distance of 30 gives 50. The variable values are used unscaled here.
        /// </summary>
        public double MeasureDistance(Point3D excentrycityLine, Direction normalToLine,  bool isPrev = false)
        {
            Point3D tP_3Divergence = GetOriginPoint();
            double ost = -1;
            Point3D excentrycityLinePoint = CorrectPoint(excentrycityLine);
            FragmentVariableValue l = _Fragm.GetVariableValue(FragmentHelper.PositiveVariableName, false);
            FragmentVariableValue r = _Fragm.GetVariableValue(FragmentHelper.LookupKey008, false);
            FragmentVariableValue h = _Fragm.GetVariableValue(FragmentHelper.LookupKey007, false);
            if (l != null && r != null && h != null) {
                double summary = l.RealValue.Value + r.RealValue.Value + h.RealValue.Value;
                double dist = excentrycityLinePoint.Distance(tP_3Divergence);
                ost = summary / 2 - dist;
            }


            return ost;
        }


        /// <summary>
        /// Projects a point onto the X axis of a reference LCS whose name ends with
        /// ResourceStrings.ZA(), or onto the fragment's TargetLCS when none matches. With neither,
        /// an unchanged copy is returned.
        /// </summary>
        private Point3D CorrectPoint(Point3D point)
        {
            Point3D location = new Point3D(point);

            LCS target = null;

            foreach (ReferenceLCS rlcs in _RefProfiles.Lcss) {
                if (((ModelObject)rlcs).Name.EndsWith(ResourceStrings.ZA()))
                {
                    target = rlcs;
                    break;
                }
            }

            if (target == null) {
                target = _RefProfiles.Fragment.TargetLCS;
            } 

            if (target != null) {
                Direction dir = SurfaceHelpers.DirectionBetweenPoints(new Point3D(target.Geometry.Origin), point);
                double angle = VectorMath.AngleBetween(dir, new Direction(target.Geometry.DirectionX));
                // dist is the distance from the LCS origin scaled by the cosine of the angle to X,
                // with AngleBetween's degrees converted to radians. For a point 3 units straight
                // ahead the angle is 0, so dist is 3 and the result is origin + 3·X.
                double dist = VectorMath.Distance(point, new Point3D(target.Geometry.Origin)) * Math.Cos((angle * Math.PI / 180));
                double dot = VectorMath.Dot(dir, new Direction(target.Geometry.DirectionX));
                if (dist != 0 && dist != double.NaN) {
                    if (dist > 0 || dist < 0) {
                        Direction d;
                        // The dot sign picks the side. With dot at or above Tolerance the offset
                        // is +dist along X, otherwise -dist. A zero dist collapses the point onto
                        // the LCS origin.
                        if (dot >= FragmentHelper.Tolerance) {
                            d = VectorMath.Scale(new Direction(target.Geometry.DirectionX.NormalizedVector()), +(dist));
                            location = new Point3D(target.Geometry.Origin.X + d.X, target.Geometry.Origin.Y + d.Y, target.Geometry.Origin.Z + d.Z);
                        } else {
                            d = VectorMath.Scale(new Direction(target.Geometry.DirectionX.NormalizedVector()), 0 - (dist));
                            location = new Point3D(target.Geometry.Origin.X + d.X, target.Geometry.Origin.Y + d.Y, target.Geometry.Origin.Z + d.Z);
                        }
                    } else {
                        location = new Point3D(target.Geometry.Origin);
                    }
                } else {
                    location = new Point3D(target.Geometry.Origin);
                }
            }
            return location;
        }


        /// <summary>
        /// Builds the bend description for a plane. It starts from org, or from GetOriginPoint, or
        /// else the LCS origin. An axis from there along MainLcs X is intersected with the plane.
        /// If there is no intersection, or any coordinate is NaN, the result is null.
        /// </summary>
        public BodyBase FitToPlane(Plane plane, BasePoint3D org = null)
        {
            BasePoint3D ftr = (org == null ? (BasePoint3D)GetOriginPoint() : org);
            if (ftr == null)
            {
                ftr = new Point3D(_TargetLCS.Geometry.Origin);
            }

            BodyBase angle = null;
            Axis bendAxis = new Axis( ftr , new Direction(_RefProfiles.MainLcs.Geometry.DirectionX));
            Point3D bendLineIntersection = plane.LineIntersection(bendAxis);           
            if (bendLineIntersection != null && !double.IsNaN(bendLineIntersection.X) && !double.IsNaN(bendLineIntersection.Y) && !double.IsNaN(bendLineIntersection.Z)) {
                List<Quadruple<ModelFace, Point3D, double, Axis>> excentricityFaces = new List<Quadruple<ModelFace, Point3D, double, Axis>>();
                List<PlaneIntersector.IntersectionResult> parallelbends = new List<PlaneIntersector.IntersectionResult>();

                // Each vertex contour line that meets the plane contributes its intersection, plus
                // a quadruple of (no face, first intersection point, angle, axis).
                foreach (PlaneIntersector line in _ContourLines) {
                    PlaneIntersector.IntersectionResult bend = line.IntersectPlane(plane);
                    if (bend != null) {
                        parallelbends.Add(bend);
                        Quadruple<ModelFace, Point3D, double, Axis> excentricityFace = new Quadruple<ModelFace, Point3D, double, Axis>();
                        excentricityFace.First = null;
                        if (bend.Points() != null && bend.Points().Count > 0) {
                            excentricityFace.Second = bend.Points()[0];
                        }
                        excentricityFace.Third = bend.Angle();
                        if (bend.Axis != null) {
                            excentricityFace.Fourth = bend.Axis();
                        }
                        excentricityFaces.Add(excentricityFace);
                    }
                }


                UnitConverter converter = new UnitConverter(((ModelObject)_RefProfiles.MainLcs).Document);
                double __scale = 1 / converter.Scale;
                Direction originDirection = SurfaceHelpers.DirectionBetweenPoints(ftr, bendLineIntersection);
                
                double angl = VectorMath.Dot(new Direction(_RefProfiles.MainLcs.Geometry.AxisX.Direction).NormalizedVector(), originDirection.NormalizedVector());
                // The length is multiplied by 1/converter.Scale. It turns negative, with isPrev
                // set, when the intersection lies behind the start point along MainLcs X. A plane
                // 500 units ahead at scale 1 gives +500.
                double bendLength = VectorMath.Distance(ftr, bendLineIntersection);
                bendLength *= __scale;
                bool isPrev = false;
                if (angl < 0) {
                    bendLength *= -1;
                    isPrev = true;
                }

                double a = VectorMath.AngleBetween(originDirection, new Direction(plane.Normal));
                double zeroNormal = VectorMath.Dot(new Direction(plane.Normal), new Direction(_RefProfiles.MainLcs.Geometry.AxisZ.Direction));
                
                // Flips a when the plane normal points against MainLcs Z behind the start, or
                // along Z (within tolerance) ahead of it. The later check flips it again when the
                // normal faces the same way as originDirection. For a plane ahead with normal +X,
                // both flips apply and a is unchanged.
                if (zeroNormal <= -FragmentHelper.Tolerance && isPrev)
                    a *= -1;
                else if (!isPrev && zeroNormal >= -FragmentHelper.Tolerance)
                    a *= -1;

                // The point one normal length past the intersection is projected onto the MainLcs
                // YZ plane, so the direction from the LCS origin to that projection shows how the
                // plane tilts about X.
                Point3D point = new Point3D(bendLineIntersection.X + plane.Normal.X, bendLineIntersection.Y + plane.Normal.Y, bendLineIntersection.Z + plane.Normal.Z);
                Point3D plnPoint = _RefProfiles.MainLcs.Geometry.PlaneYZ.PointProjection(point);
                Direction pntDir = SurfaceHelpers.DirectionBetweenPoints(new Point3D(_RefProfiles.MainLcs.Geometry.Origin), plnPoint);
                double planeAngle = VectorMath.AngleBetween(new Direction(_RefProfiles.MainLcs.Geometry.DirectionZ), pntDir);
                double dotnormal = VectorMath.Dot(new Direction(_RefProfiles.MainLcs.Geometry.DirectionZ), pntDir);
                double dotnormalY = VectorMath.Dot(new Direction(_RefProfiles.MainLcs.Geometry.DirectionY), pntDir);
                // RIGHT ANGLE VALUE CALCULATION ---
                if (dotnormal < -FragmentHelper.Tolerance) {
                    planeAngle *= -1;
                }

                if (dotnormalY >= 0) {
                    planeAngle *= -1;
                }

                if (!isPrev) {
                    planeAngle *= -1;
                }

                if (plnPoint.Distance(_RefProfiles.MainLcs.Geometry.Origin) < FragmentHelper.Tolerance) {
                    planeAngle = 0;
                }
                if (VectorMath.Dot(new Direction(plane.Normal), originDirection) >= 0) {
                    a *= -1;
                }
                angle = new BodyBase(excentricityFaces,new List<ModelFace>(), parallelbends, bendLineIntersection, a, planeAngle, bendLength, isPrev, ftr);
            }

            return angle;
        }

        public BodyBase FitToFace(ModelFace bend) 
        {
            // Only planar faces are fitted; any other face yields null.
            if (bend.Geometry.Plane != null) {
                return FitToPlane(new Plane(bend.Geometry.Plane), null);
            }
            return null;
        }

        public void Draw(System.Drawing.Graphics graphics)
        {
        }


        #region Assessments
        /// <summary>
        /// Сравнение двух пластин по параллельнве.
        /// </summary>
        /// <returns></returns>
        public static SketchFace BuildContact(ProfileFrame first, ProfileFrame second) 
        {
            // Works on clones so the caller's frames are not turned or moved.
            ProfileFrame A = first.Clone();
            ProfileFrame B = second.Clone();
            // Both fragment names, lowercased, must contain one of the two resource strings before
            // the boxes are turned toward the common normal.
            bool pr_a = A.Context.FragmentName.ToLower().Contains(ResourceStrings.aBl()) || A.Context.FragmentName.ToLower().Contains(ResourceStrings.aBM());
            bool pr_b = B.Context.FragmentName.ToLower().Contains(ResourceStrings.aBl()) || B.Context.FragmentName.ToLower().Contains(ResourceStrings.aBM());
 
            if (pr_a && pr_b) {
                RecalcLocationByNormal(A, B);
            }
            // The anchor line depends only on the two origin axes, whose directions the box turn
            // does not change.
            PlaneIntersector bendLine = RelocateByBent(A, B);

            SketchFace plane = null;
            double direction = VectorMath.Dot(new Direction(A.OriginAxis.Direction), new Direction(B.OriginAxis.Direction));
            // The contact is built from box edges when the axes are not parallel within tolerance.
            // With Tolerance 0.001, a dot of 0.5 takes this branch and 0.9995 takes the parallel
            // branch below.
            if (direction < (1.0 - FragmentHelper.Tolerance) && direction > (-1.0 + FragmentHelper.Tolerance)) {
                var search1 = new List<PlaneIntersector>();
                var search2 = new List<PlaneIntersector>();
                search1 = A.FindNearestEdges(B.OriginAxis);
                search2 = B.FindNearestEdges(A.OriginAxis);

                double min = double.MaxValue;
                double max = double.MinValue;
                Pair<PlaneIntersector, PlaneIntersector> max_bclines = new Pair<PlaneIntersector, PlaneIntersector>();
                Pair<PlaneIntersector, PlaneIntersector> min_bclines = new Pair<PlaneIntersector, PlaneIntersector>();

                // stand is set when A's axis is perpendicular, within tolerance, to the normal of
                // B's XY or XZ plane, and B's axis is likewise perpendicular to the normal of A's
                // XY or XZ plane.
                bool stand = false;
                Direction dirA = new Direction(A.OriginAxis.Direction);
                Direction dirB = new Direction(B.OriginAxis.Direction);
                double a = VectorMath.Dot(dirA, new Direction(((BasePlane)B._TargetLCS.Geometry.PlaneXY).Normal));
                double b = VectorMath.Dot(dirA, new Direction(((BasePlane)B._TargetLCS.Geometry.PlaneXZ).Normal));
                double c1 = VectorMath.Dot(dirB, new Direction(((BasePlane)A._TargetLCS.Geometry.PlaneXY).Normal));
                double d = VectorMath.Dot(dirB, new Direction(((BasePlane)A._TargetLCS.Geometry.PlaneXZ).Normal));
                if (a - FragmentHelper.Tolerance < 0 && a + FragmentHelper.Tolerance > 0) {
                    if ((c1 - FragmentHelper.Tolerance < 0 && c1 + FragmentHelper.Tolerance > 0) || (d - FragmentHelper.Tolerance < 0 && d + FragmentHelper.Tolerance > 0))
                        stand = true;
                }else if (b - FragmentHelper.Tolerance < 0 && b + FragmentHelper.Tolerance > 0) {
                    if ((c1 - FragmentHelper.Tolerance < 0 && c1 + FragmentHelper.Tolerance > 0) || (d - FragmentHelper.Tolerance < 0 && d + FragmentHelper.Tolerance > 0))
                        stand = true;
                }
                if (search1 != null && search1.Count > 0 && search2 != null && search2.Count > 0) {
                    // Over all candidate pairs, keeps the pair whose edge centres are closest and
                    // the pair whose centres are farthest apart. For example, with distances 2, 5
                    // and 9, the 2 and 9 pairs are kept.
                    foreach (PlaneIntersector s1 in search1) {
                        foreach (PlaneIntersector s2 in search2) {
                            double dist = s1.Center().Distance(s2.Center());
                            if (dist < min) {
                                min = dist;
                                min_bclines = new Pair<PlaneIntersector, PlaneIntersector>(s1, s2);
                            }
                            if (dist > max) {
                                max = dist;
                                max_bclines = new Pair<PlaneIntersector, PlaneIntersector>(s1, s2);
                            }
                        }
                    }
                }
                // Key holds A's edge and Value holds B's, so closed1a and closed2a are B's edges
                // and closed1b and closed2b are A's.
                PlaneIntersector closed1a = min_bclines.Value;
                PlaneIntersector closed1b = min_bclines.Key;
                PlaneIntersector closed2a = max_bclines.Value;
                PlaneIntersector closed2b = max_bclines.Key;
                if (max_bclines.Key != null && max_bclines.Value != null && min_bclines.Key != null && min_bclines.Value != null) {
                    PlaneIntersector.IntersectionResult central_line1 = min_bclines.Key.IntersectPlaneIntersector(min_bclines.Value);
                    PlaneIntersector.IntersectionResult central_line2 = max_bclines.Key.IntersectPlaneIntersector(max_bclines.Value);
                    // sub_central_line1 repeats the closest pair's intersection; sub_central_line2
                    // intersects the farthest pair in reverse order.
                    PlaneIntersector.IntersectionResult sub_central_line1 = min_bclines.Key.IntersectPlaneIntersector(min_bclines.Value);
                    PlaneIntersector.IntersectionResult sub_central_line2 = max_bclines.Value.IntersectPlaneIntersector(max_bclines.Key);

                    if (central_line1 != null && central_line2 != null) {
                        if (central_line1.Points() != null && central_line1.Points().Count >= 2 && central_line2.Points() != null && central_line2.Points().Count >= 2) {
                            Axis acl = new Axis(central_line1.Points()[0], SurfaceHelpers.DirectionBetweenPoints(central_line1.Points()[0], central_line1.Points()[1]));
                            // fpoint is the second line's first point unless the step from the
                            // first line to it is not exactly perpendicular to the first line, in
                            // which case its second point is used. The plane then spans the first
                            // line and the step to fpoint.
                            Direction f = SurfaceHelpers.DirectionBetweenPoints(central_line1.Points()[0], central_line2.Points()[0]);
                            Point3D fpoint = central_line2.Points()[0];
                            if (VectorMath.Dot(new Direction(acl.Direction), f) != 0) {
                                fpoint = central_line2.Points()[1];
                            }
                            Axis acl1 = new Axis(central_line1.Points()[0], SurfaceHelpers.DirectionBetweenPoints(central_line1.Points()[0], fpoint));
                            Axis accl = new Axis(sub_central_line1.Points()[0], SurfaceHelpers.DirectionBetweenPoints(sub_central_line1.Points()[0], sub_central_line1.Points()[1]));
                            Direction ff2 = SurfaceHelpers.DirectionBetweenPoints(sub_central_line1.Points()[0], sub_central_line2.Points()[0]);
                            Point3D fpoint2 = sub_central_line2.Points()[0];
                            if (VectorMath.Dot(new Direction(accl.Direction), ff2) != 0) {
                                fpoint2 = sub_central_line2.Points()[1];
                            }
                            Axis accl1 = new Axis(sub_central_line1.Points()[0], SurfaceHelpers.DirectionBetweenPoints(sub_central_line1.Points()[0], fpoint2));
                            Plane fpl = new Plane(central_line1.Points()[0], acl.Direction.CrossProduct(acl1.Direction), acl.Direction);
                            Plane fpl2 = new Plane(sub_central_line1.Points()[0], accl.Direction.CrossProduct(accl1.Direction), accl.Direction);
                            if (fpl != null) {
                                // The sketch centre is the average of both end points of the two
                                // central lines.
                                Point3D cntr = new Point3D(0, 0, 0);
                                cntr.X += central_line1.Points()[0].X;
                                cntr.Y += central_line1.Points()[0].Y;
                                cntr.Z += central_line1.Points()[0].Z;
                                cntr.X += central_line1.Points()[1].X;
                                cntr.Y += central_line1.Points()[1].Y;
                                cntr.Z += central_line1.Points()[1].Z;
                                cntr.X += central_line2.Points()[0].X;
                                cntr.Y += central_line2.Points()[0].Y;
                                cntr.Z += central_line2.Points()[0].Z;
                                cntr.X += central_line2.Points()[1].X;
                                cntr.Y += central_line2.Points()[1].Y;
                                cntr.Z += central_line2.Points()[1].Z;
                                cntr.X /= 4;
                                cntr.Y /= 4;
                                cntr.Z /= 4;
                                plane = new SketchFace(fpl, fpl2, cntr, stand, closed1a, closed1b, A._ContourLinesLocation, B._ContourLinesLocation, closed2a,closed2b);
                                plane.AnchorEdge = bendLine;
                            }
                        }
                    }
                }
            } else {
                // Parallel axes: the contact is laid out along the line from A's origin to B's.
                // Each plate's half width comes from MeasureDistance, divided by the unit-to-meter
                // factor.
                Point3D fPoint = new Point3D(0,0,0);
                Point3D closed1 = new Point3D(0,0,0);
                Point3D closed2 = new Point3D(0,0,0);
                Point3D aloc = A.GetOriginPoint();
                Point3D bloc = B.GetOriginPoint();
                Direction l = new Direction(bloc.X - aloc.X, bloc.Y - aloc.Y,bloc.Z - aloc.Z);
                l = l.NormalizedVector();
                Direction y = new Direction(l);
                Direction x = new Direction(l);
                Document doc = A._Fragm.Document;
                double a_width_rad = A.MeasureDistance(aloc, l,false) / a.UnitScale.GetUnitToMeter(doc);
                double b_width_rad = B.MeasureDistance(bloc, l,true) / a.UnitScale.GetUnitToMeter(doc);
                // For example, with origins 10 apart and half widths 3 and 2, the gap is 5. fPoint
                // lands at 5.5 (its middle), closed1 at 3 (A's edge) and closed2 at 8 (B's edge).
                double middle = aloc.Distance(bloc) - a_width_rad - b_width_rad;
                l = l * (a_width_rad + (middle / 2));
                y = y * a_width_rad;
                x = x * (a_width_rad + middle);
                fPoint.X = aloc.X + l.X;
                fPoint.Y = aloc.Y + l.Y;
                fPoint.Z = aloc.Z + l.Z;
                closed1.X = aloc.X + y.X;
                closed1.Y = aloc.Y + y.Y;
                closed1.Z = aloc.Z + y.Z;
                closed2.X = aloc.X + x.X;
                closed2.Y = aloc.Y + x.Y;
                closed2.Z = aloc.Z + x.Z;
                Direction ndr = new Direction(0,0,0);
                // The origin positions are treated as vectors, and their cross product gives the
                // second in-plane direction of the three planes.
                Direction dira = new Direction(A.OriginAxis.Origin.X,A.OriginAxis.Origin.Y,A.OriginAxis.Origin.Z);
                Direction dirb = new Direction(B.OriginAxis.Origin.X,B.OriginAxis.Origin.Y,B.OriginAxis.Origin.Z);
                ndr = dira.CrossProduct(dirb);
                Plane pl1 = new Plane(fPoint, A.OriginAxis.Direction, ndr);
                Plane pl2 = new Plane(closed1, A.OriginAxis.Direction, ndr);
                Plane pl3 = new Plane(closed2, A.OriginAxis.Direction, ndr);
                PlaneIntersector p2 = new PlaneIntersector(pl2);
                PlaneIntersector p3 = new PlaneIntersector(pl3);
                plane = new SketchFace(pl1, pl1, fPoint, false, p3, p2, A._ContourLinesLocation, B._ContourLinesLocation, p2, p3);
                plane.AnchorEdge = bendLine;
            }
            return plane;
        }

        /// <summary>
        /// Builds a plane at the line's centre. prev and next are unit vectors from A's origin to
        /// the centre and from the centre to B's origin. dir works out to (next - prev) / 2, and
        /// ndir to -(prev + next).
        /// </summary>
        private static Plane CreateCenterLCS(ProfileFrame aup, ProfileFrame upper, PlaneIntersector line) 
        {
            Direction prev = ((BasePoint3D)line.Center() - aup.OriginAxis.Origin).NormalizedVector();
            Direction next = (upper.OriginAxis.Origin - (BasePoint3D)line.Center()).NormalizedVector();
            Point3D prevPoint = line.Center() - prev;
            Point3D nextPoint = line.Center() + next;
            Direction dir = (BasePoint3D)(prevPoint + (BaseDirection)((BasePoint3D)nextPoint - (BasePoint3D)prevPoint) / 2) - (BasePoint3D)line.Center();
            Direction ndir = (BasePoint3D)prevPoint - (BasePoint3D)nextPoint;
            return new Plane(line.Center(), ndir, dir);
        }

        /// <summary>
        /// Rebuilds either frame with a shifted origin when the other frame's contour does not
        /// reach far enough from it. Both frames must have a four-edge box, because both parallel
        /// pairs are indexed directly.
        /// </summary>
        private static void RecalcForAuptAndUpper(ref ProfileFrame aup,ref ProfileFrame upper)
        {
            // real is the larger box extent of aup. For example, pair distances of 0.3 and 0.1
            // give 0.3.
            double lreal = aup._ParallelLinesLocation[0].Key.Center().Distance(aup._ParallelLinesLocation[0].Value.Center());
            double hreal = aup._ParallelLinesLocation[1].Key.Center().Distance(aup._ParallelLinesLocation[1].Value.Center());
            double real = lreal;
            if (hreal > lreal) {
                real = hreal;
            }
            // For upper the origin is taken in the order location origin, then TargetLCS, then
            // MainLcs; for aup below the order is TargetLCS, then location origin, then MainLcs.
            Point3D upperOriginAxis = new Point3D(upper._RefProfiles.MainLcs.Geometry.Origin);
            if (upper._RefProfiles.Fragment.TargetLCS != null) {
                upperOriginAxis = new Point3D(upper._RefProfiles.Fragment.TargetLCS.Geometry.Origin);
            }
            if (upper._LocationOrigin != null) {
                upperOriginAxis = new Point3D(upper._LocationOrigin);
            }
            double h = 0;
            // h is the largest half-distance from upper's origin to the plane of any of aup's
            // vertex contour lines.
            for (int index=0;index< aup._ContourLines.Count;index++) {
                Point3D aupProjection = new Point3D(aup._ContourLines[index].Plane().PointProjection(upperOriginAxis));
                if (aupProjection != null ) {
                    double distance = aupProjection.Distance(upperOriginAxis) / 2;
                    if (distance > h) {
                        h = distance;
                    }
                }
            }

            double hAup = upper._ParallelLinesLocation[0].Key.Center().Distance(upper._ParallelLinesLocation[0].Value.Center());
            double wAup = upper._ParallelLinesLocation[1].Key.Center().Distance(upper._ParallelLinesLocation[1].Value.Center());
            double aupBox = hAup;
            if (wAup > hAup) {
                aupBox = wAup;
            }
            Point3D aupOriginAxis = new Point3D(aup._RefProfiles.MainLcs.Geometry.Origin);
            if (aup._LocationOrigin != null ) {
                aupOriginAxis = new Point3D(aup._LocationOrigin);
            }
            if (aup._RefProfiles.Fragment.TargetLCS != null) {
                aupOriginAxis = new Point3D(aup._RefProfiles.Fragment.TargetLCS.Geometry.Origin);
            }
            double aupDist = 0;
            for (int index = 0; index < upper._ContourLines.Count; index++) {

                Point3D aupProjection = new Point3D(upper._ContourLines[index].Plane().PointProjection(aupOriginAxis));
                if (aupProjection != null) {
                    double distance = aupProjection.Distance(aupOriginAxis) / 2;
                    if (distance > aupDist) {
                        aupDist = distance;
                    }
                }
            }

            // When the reach is shorter than the box, the new origin moves back along the
            // unnormalized offset from MainLcs by 20 times real. Without a location origin it
            // moves forward along MainLcs X by the fragment's variable. The ref parameter then
            // receives a fresh frame.
            if (h < real ) {
                Point3D upperPoint = new Point3D(upper.Context.MainLcs.Geometry.Origin);
                if (upper._LocationOrigin != null) {
                    Direction dir = new Direction(upperOriginAxis - upper.Context.MainLcs.Geometry.Origin);
                    upperPoint.X -= dir.X * real * 20;
                    upperPoint.Y -= dir.Y * real * 20;
                    upperPoint.Z -= dir.Z * real * 20;
                } else {
                    FragmentVariableValue l = upper._RefProfiles.Fragment.GetVariableValue(FragmentHelper.PositiveVariableName, false);
                    if (l != null) {
                        upperPoint.X += upper._RefProfiles.MainLcs.Geometry.DirectionX.X * l.RealValue.Value;
                        upperPoint.Y += upper._RefProfiles.MainLcs.Geometry.DirectionX.Y * l.RealValue.Value;
                        upperPoint.Z += upper._RefProfiles.MainLcs.Geometry.DirectionX.Z * l.RealValue.Value;
                    }
                }
                upper = new ProfileFrame(upper.Context.Fragment, upperPoint, null);
            }

            if (aupDist < aupBox ) {
                Point3D aupPoint = new Point3D(aup.Context.MainLcs.Geometry.Origin);
                if (aup._LocationOrigin != null) {
                    Direction dir = new Direction(aupOriginAxis - aup.Context.MainLcs.Geometry.Origin);
                    aupPoint.X -= dir.X * aupBox * 20;
                    aupPoint.Y -= dir.Y * aupBox * 20;
                    aupPoint.Z -= dir.Z * aupBox * 20;
                } else {
                    FragmentVariableValue l = aup._RefProfiles.Fragment.GetVariableValue(FragmentHelper.PositiveVariableName, false);
                    if (l != null) {
                        aupPoint.X += aup._RefProfiles.MainLcs.Geometry.DirectionX.X * l.RealValue.Value;
                        aupPoint.Y += aup._RefProfiles.MainLcs.Geometry.DirectionX.Y * l.RealValue.Value;
                        aupPoint.Z += aup._RefProfiles.MainLcs.Geometry.DirectionX.Z * l.RealValue.Value;
                    }
                }
                aup = new ProfileFrame(aup.Context.Fragment, aupPoint, null);
            }

        }

        /// <summary>
        /// Turns each box about its origin axis so that its box edge whose normal is nearest to the
        /// common normal n of the two axes lines up with n. Only edges whose normal has a positive
        /// dot product with n are considered.
        /// </summary>
        private static void RecalcLocationByNormal(ProfileFrame aup, ProfileFrame upper)
        {
            Direction n = aup.OriginAxis.Direction.CrossProduct(upper.OriginAxis.Direction);
            double amin = double.MaxValue;
            double bmin = double.MaxValue;
            Direction aline = null;
            Direction bline = null;

            aup._ContourLinesLocation.ForEach((e) => {
                if (VectorMath.Dot(n, e.PlaneNormal()) > 0) {
                    double x = VectorMath.AngleBetween(e.PlaneNormal(), n);
                    if (x < amin) {
                        amin = x;
                        aline = e.PlaneNormal();
                    }
                }
            });

            upper._ContourLinesLocation.ForEach((e) => {
                if (VectorMath.Dot(n, e.PlaneNormal()) > 0) {
                    double x = VectorMath.AngleBetween(e.PlaneNormal(), n);
                    if (x < bmin) {
                        bmin = x;
                        bline = e.PlaneNormal();
                    }
                }
            });


            // When the axes are parallel, n has no direction, so no edge qualifies and neither box
            // is turned.
            if (aline != null && bline != null) {
                bool achange = false;
                bool bchange = false;
                Direction ap = (aup.OriginAxis.Direction).CrossProduct(n);
                Direction bp = (upper.OriginAxis.Direction).CrossProduct(n);
                // An angle is negated when the axis crossed with n points along the chosen edge
                // normal, so PlaceBoxAlong turns toward n rather than away.
                if (VectorMath.Dot(ap, aline) > 0) { achange = true; }
                if (VectorMath.Dot(bp, bline) > 0) { bchange = true; }

                if (achange) {
                    amin *= -1;
                }
                if (bchange) {
                    bmin *= -1;
                }

                aup.PlaceBoxAlong(aup.OriginAxis, amin);
                upper.PlaceBoxAlong(upper.OriginAxis, bmin);
            }

        }



        /// <summary>
        /// Returns a line at the point where the origin axes come nearest, normal to both axes.
        /// </summary>
        private static PlaneIntersector RelocateByBent(ProfileFrame aup, ProfileFrame upper) 
        {

            Point3D pointFinesNear = aup.OriginAxis.LineNearPoints(upper.OriginAxis);
            Direction d1 = (pointFinesNear - aup.OriginAxis.Origin).NormalizedVector();
            Direction d2 = (pointFinesNear - upper.OriginAxis.Origin).NormalizedVector();
            Direction aup_upperCross = aup.OriginAxis.Direction.CrossProduct(upper.OriginAxis.Direction);

            // d1 and d2 are unit directions from each origin toward that point. Their unit-step
            // points are averaged, giving a direction of (d1 + d2) / 2. For example, d1 (1,0,0)
            // and d2 (0,1,0) give (0.5,0.5,0), the bisector.
            Point3D relocation1 = pointFinesNear + d1;
            Direction diropposite1 = (pointFinesNear + d2) - relocation1;
            Point3D relocation2 = relocation1 + diropposite1 / 2;

            return new PlaneIntersector(pointFinesNear, relocation2 - pointFinesNear, aup_upperCross);
        }
        #endregion Assessments

    }
}
