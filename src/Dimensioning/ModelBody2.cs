/*
 * Extends BodyBase with profile frames, an intersector array and a Point3D pivot, hiding base
 * members of the same names with new.
 */
using System.Collections.Generic;

using TFlex.Model.Model3D.Geometry;

namespace Dimensioning
{
    public class ModelBody2 : App.Dialogs.BodyBase
    {

        private TFlex.Model.Model3D.Geometry.Point3D pivot;

        public new TFlex.Model.Model3D.Geometry.Point3D Pivot { get { return this.pivot; } }

        private App.Config.PlaneIntersector[] intersectors;

        /// <summary>
        /// Hides the base bool IsClosed with an array; code holding this object as BodyBase still
        /// reads the bool.
        /// </summary>
        public new App.Config.PlaneIntersector[] IsClosed { get { return this.intersectors; } }

        private App.Config.ProfileFrame depthFrame;

        /// <summary>
        /// Hides the base double Depth; the numeric depth stays reachable through BodyBase.
        /// </summary>
        public new App.Config.ProfileFrame Depth { get { return this.depthFrame; } }

        private App.Config.ProfileFrame thicknessFrame;

        public new App.Config.ProfileFrame Thickness { get { return this.thicknessFrame; } }

        /// <summary>
        /// Passes null as the base pivot, so BodyBase.Pivot is null and only this class's Pivot
        /// carries the point.
        /// </summary>
        public ModelBody2(System.Collections.Generic.List<App.Config.Quadruple<ModelFace, Point3D, double, Axis>> faceAxes, System.Collections.Generic.List<ModelFace> faces, System.Collections.Generic.List<App.Config.PlaneIntersector.IntersectionResult> segments, Point3D center, double thickness, double height, double depth, bool isClosed, App.Config.ProfileFrame depthFrame, App.Config.ProfileFrame thicknessFrame, App.Config.PlaneIntersector[] intersectors, Point3D pivot, Plane plane) : base(faceAxes, faces, segments, center, thickness, height, depth, isClosed, null) { this.depthFrame = depthFrame; this.thicknessFrame = thicknessFrame; this.intersectors = intersectors; this.pivot = pivot; }
    }
}
