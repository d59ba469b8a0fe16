/*
 * Models a straight dimension between two curve points that lie in a sketch plane. The constructor
 * turns each end's frame toward the other end, using the plane normal, and resets offset and
 * rotation. BuildArrows must run before Decorate for the full decoration. It builds a coordinate
 * system at the midpoint, shifted along the plane normal by the offset and turned by the rotation.
 * It then creates the AngularDimension from it, with its ends set past the two points by the arrow
 * size. Decorate returns that object's decorations, or a single fallback line if BuildArrows has
 * not run.
 */
using System.Collections.Generic;
using System.Linq;

using App.Config;
using App.Fragments;
using Localization2;
using TFlex.Model.Model3D.Geometry;

namespace Dimensioning
{
    public class LinearDimension
    {
        private CurveFrameDecorations _firstPoint;
        private CurveFrameDecorations _secondPoint;
        private AngularDimension _arrows;
        private Geometry2.SketchPlane _plane;
        private bool _extendLines;
        private double _offset;
        private double _rotation;
        private double _arrowSize;

        public LinearDimension(CurveFrameDecorations p1, CurveFrameDecorations p2, Geometry2.SketchPlane plane)
        {
            _plane = plane;
            _firstPoint = p1;
            _secondPoint = p2;

            // Each end gets the direction toward the other end, so the two frames face each other.
            // If the points coincide, both directions are zero vectors.
            Direction p1ApplyDirection = p2.Point() - p1.Point();
            Direction p2ApplyDirection = p1.Point() - p2.Point();

            p1.UpdateFrame(p1ApplyDirection, ((Plane)_plane).Normal);
            p2.UpdateFrame(p2ApplyDirection, ((Plane)_plane).Normal);

            // Offset and rotation start at zero. Arrow size and extend-lines keep their field
            // defaults of 0 and false until set.
            SetOffset(0);
            SetRotation(0);
        }

        public bool GetExtendLines()
        {
            return _extendLines;
        }

        public void SetExtendLines(bool value)
        {
            _extendLines = value;
        }

        public CurveFrameDecorations GetFirstPoint()
        {
            return _firstPoint;
        }

        public CurveFrameDecorations GetSecondPoint()
        {
            return _secondPoint;
        }

        public double GetOffset()
        {
            return _offset;
        }

        public void SetOffset(double value)
        {
            _offset = value;
        }

        public double GetRotation()
        {
            return _rotation;
        }

        public void SetRotation(double value)
        {
            _rotation = value;
        }

        public double GetArrowSize()
        {
            return _arrowSize;
        }

        public void SetArrowSize(double value)
        {
            _arrowSize = value;
        }

        public AngularDimension GetArrows()
        {
            return _arrows;
        }

        public void BuildArrows(FragmentBase fragment)
        {
            CoordinateSystem p0 = new CoordinateSystem(0.001);

            // The origin is the midpoint, the first point plus half the vector to the second. Ends
            // at x=0 and x=10 give an origin at x=5.
            p0.Origin = _firstPoint.Point() + (BaseDirection)((BaseDirection)(_secondPoint.Point() - _firstPoint.Point()) / 2d);

            // The offset moves along the plane normal, not within the plane.
            if (GetOffset() != 0)
                p0.Origin = p0.Origin + ((Plane)_plane).Normal * GetOffset();

            // X runs from the first point to the second, Y is the plane normal, and Z is the
            // normalized cross product X×Y.
            p0.DirectionX = ((BaseDirection)(_secondPoint.Point() - _firstPoint.Point())).NormalizedVector();
            p0.DirectionY = new Direction(((Plane)_plane).Normal);
            p0.DirectionZ = ((BaseDirection)((BaseDirection)p0.DirectionX).CrossProduct((BaseDirection)p0.DirectionY)).NormalizedVector();

            // Rotation turns the frame about X, the line between the two points.
            if (GetRotation() != 0)
                p0.RotateAroundX(GetRotation());

            // Runs after origin, directions and rotation are final, so the rebuilt planes and axes
            // reflect all of them.
            p0.RebuildPlanesAndAxes();

            _arrows = new AngularDimension(fragment, p0);
            // Each end is pushed past its point by the arrow size along X. With arrow size 2 and
            // points at x=0 and x=10, the ends lie at x=-2 and x=12.
            _arrows.StartPoint = (BasePoint3D)(_firstPoint.Point() + (BaseDirection)((BaseDirection)((BaseDirection)p0.DirectionX).NormalizedVector() * -GetArrowSize()));
            _arrows.EndPoint = (BasePoint3D)(_secondPoint.Point() + (BaseDirection)((BaseDirection)((BaseDirection)p0.DirectionX).NormalizedVector() * GetArrowSize()));

            if (GetOffset() != 0)
            {
                // The ends get the same normal offset as the origin, so they line up with the
                // shifted frame.
                _arrows.StartPoint = (BasePoint3D)(_arrows.StartPoint + (BaseDirection)(((Plane)_plane).Normal * GetOffset()));
                _arrows.EndPoint = (BasePoint3D)(_arrows.EndPoint + (BaseDirection)(((Plane)_plane).Normal * GetOffset()));
            }

            // Called after both ends are final, so span and frame follow the adjusted points.
            _arrows.UpdateSpanAndFrame();

            // Planes through each end point, built from that point's normal and tangent.
            var p1Plane = new TFlex.Model.Model3D.Geometry.Plane(_firstPoint.Point(), _firstPoint.Normal(), _firstPoint.Tangent());
            var p2Plane = new TFlex.Model.Model3D.Geometry.Plane(_secondPoint.Point(), _secondPoint.Normal(), _secondPoint.Tangent());

            // Only when extend lines is on are angles computed against both end planes, first one
            // and then the second.
            if (GetExtendLines())
            {
                _arrows.ComputeAnglesFromPlane(p1Plane);
                _arrows.ComputeAnglesFromPlane(p2Plane);
            }
        }

        public TFlex.Model.Model3D.Visual.Decoration[] Decorate(DecorationStyle visualSettings)
        {
            List<TFlex.Model.Model3D.Visual.Decoration> result = new List<TFlex.Model.Model3D.Visual.Decoration>();

            // _arrows is null until BuildArrows runs, so a fresh dimension falls back to a single
            // line.
            if (_arrows != null)
                result.AddRange(_arrows.BuildDecorations(visualSettings));
            else
            {
                BasePoint3D p1 = _firstPoint.Point();
                BasePoint3D p2 = _secondPoint.Point();

                // The fallback places the ends the same way as BuildArrows, pushed out by the
                // arrow size and then lifted by the offset, but it ignores rotation.
                var dir = ((TFlex.Model.Model3D.Geometry.BaseDirection)(p2 - p1)).NormalizedVector();

                p1 = (BasePoint3D)(p1 + (TFlex.Model.Model3D.Geometry.BaseDirection)((TFlex.Model.Model3D.Geometry.BaseDirection)dir * -GetArrowSize()));
                p2 = (BasePoint3D)(p2 + (TFlex.Model.Model3D.Geometry.BaseDirection)((TFlex.Model.Model3D.Geometry.BaseDirection)dir * GetArrowSize()));

                if (GetOffset() != 0)
                {
                    p1 = (BasePoint3D)(p1 + (TFlex.Model.Model3D.Geometry.BaseDirection)(((Plane)_plane).Normal * GetOffset()));
                    p2 = (BasePoint3D)(p2 + (TFlex.Model.Model3D.Geometry.BaseDirection)(((Plane)_plane).Normal * GetOffset()));
                }

                // The fallback line uses a fixed width of 10 and violet colour. visualSettings is
                // not read on this path.
                var dec = new TFlex.Model.Model3D.Visual.DecorationLine(ResourceStrings.aMx(), new TFlex.Model.Model3D.FloatVector(p1), new TFlex.Model.Model3D.FloatVector(p2)) { LineWidth = 10, Color = System.Drawing.Color.Violet };
                result.Add(dec);
            }

            return result.ToArray();
        }
    }
}
