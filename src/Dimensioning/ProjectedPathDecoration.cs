/*
 * Projects the vertices of a segment chain onto a plane through the origin built from a given
 * direction, and keeps the projected points as a polyline that produces visual decorations. The
 * constructor builds the plane and the polyline at once, and GetDecorations only reads the result.
 */
using System.Collections.Generic;
using System.Linq;
using App.Model.Processing;
using Fragments;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

namespace Dimensioning
{
    public class ProjectedPathDecoration
    {
        private SegmentChain _unterkonstruktionsbasis;
        private SegmentChain _perpendicularFace;
        private PointDistributor _material;
        private Plane _dirPlane;

        public ProjectedPathDecoration(
            SegmentChain unterkonstruktionsbasis,
            BaseDirection dir
        )
        {
            _unterkonstruktionsbasis = unterkonstruktionsbasis;
            // Both plane vectors come from the normalized dir; the second is an orthogonal vector
            // made from it.
            _dirPlane = new Plane(new Point3D(0, 0, 0), dir.NormalizedVector(), ((BaseDirection)dir.NormalizedVector()).MakeOrtho());
            BuildFace();
        }

        private void BuildFace()
        {
            if (_unterkonstruktionsbasis == null) return;
            var fragkons = _unterkonstruktionsbasis.GetSegments();
            var fragpoints = new List<Point3D>();
            // Takes the start of the first segment plus the end of each segment, so n segments
            // give n+1 points: three segments give four.
            if (fragkons.Length > 0)
            {
                fragpoints.Add(fragkons[0].ReflectorAt(fragkons[0].CurveRange.Start).Origin);
                foreach (var fragkon in fragkons)
                {
                    fragpoints.Add(fragkon.ReflectorAt(fragkon.CurveRange.End).Origin);
                }
            }

            var perpPoints = new List<Point3D>();
            fragpoints.ForEach(p =>
            {
                var perpPoint = _dirPlane.PointProjection(p);
                perpPoints.Add(perpPoint);
            });
            // The checker is filled point by point, given parameter ranges and framed before it is
            // stored as the face.
            var perpContour = new PointPolylineChecker();
            perpPoints.ForEach(p => { perpContour.AddPoint(p); });
            perpContour.AssignParameterRanges();
            perpContour.ApplyFrame();
            _perpendicularFace = perpContour;
        }

        public Decoration[] GetDecorations()
        {
            // When no chain was given, the face stays null and an empty array is returned.
            return _perpendicularFace != null ? _perpendicularFace.BuildDecorations(false) : new List<Decoration>().ToArray();
        }
    }
}
