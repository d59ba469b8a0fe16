/*
 * Carries the measured state of a body: its faces, face axes, intersection segments, center,
 * pivot, thickness, height, depth and whether it is closed. All values come in through the
 * constructor, and the only later change is NormalizeExtents, which can zero thickness and height.
 * The list properties hand out read-only wrappers over the stored lists, so callers cannot add or
 * remove items, though whoever built the lists still can.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using App.Config;

using TFlex.Model.Model3D.Geometry;

namespace App.Dialogs
{
    public class BodyBase
    {

        private BasePoint3D pivot;

        public BasePoint3D Pivot { get { return this.pivot; } }

        private System.Collections.Generic.List<ModelFace> faces;

        public System.Collections.ObjectModel.ReadOnlyCollection<ModelFace> Faces { get { return this.faces.AsReadOnly(); } }

        private System.Collections.Generic.List<Quadruple<ModelFace, Point3D, double, Axis>> faceAxes;

        public System.Collections.ObjectModel.ReadOnlyCollection<Quadruple<ModelFace, Point3D, double, Axis>> FaceAxes { get { return this.faceAxes.AsReadOnly(); } }

        private System.Collections.Generic.List<PlaneIntersector.IntersectionResult> segments;

        public System.Collections.ObjectModel.ReadOnlyCollection<PlaneIntersector.IntersectionResult> Segments { get { return this.segments.AsReadOnly(); } }

        private BasePoint3D center;

        public BasePoint3D Center { get { return this.center; } }

        private double thickness;

        public double Thickness { get { return this.thickness; } }

        private double height;

        public double Height { get { return this.height; } }

        private double depth;

        public double Depth { get { return this.depth; } }

        private bool isClosed;

        public bool IsClosed { get { return this.isClosed; } }

        /// <summary>
        /// Lists are kept by reference, not copied.
        /// </summary>
        public BodyBase(System.Collections.Generic.List<Quadruple<ModelFace, Point3D, double, Axis>> faceAxes, System.Collections.Generic.List<ModelFace> faces, System.Collections.Generic.List<PlaneIntersector.IntersectionResult> segments, BasePoint3D center, double thickness, double height, double depth, bool isClosed, BasePoint3D pivot) { this.pivot = pivot; this.segments = segments; this.faceAxes = faceAxes; this.faces = faces; this.center = center; this.thickness = thickness; this.height = height; this.depth = depth; this.isClosed = isClosed; }

        public void NormalizeExtents()
        {
            // && binds tighter than ||, so this reads: exactly zero, or strictly inside the band
            // from minus Tolerance to plus Tolerance; a thickness equal to Tolerance is kept.
            // Depth is never reset here.
            if (this.Thickness == 0.0 || this.Thickness < FragmentHelper.Tolerance && this.Thickness > 0 - FragmentHelper.Tolerance)
            {
                this.height = 0.0;
                this.thickness = 0.0;
            }
        }
    }
}
