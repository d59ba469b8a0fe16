/*
 * Bundles an axis frame, an intersection point and a base plane with a start parameter derived
 * from them, exposed through getters; only a subclass can reset the start parameter.
 */
using TFlex.Model.Model3D.Geometry;

namespace Core {
    public class ProjectionContext {
        private IntersectionPoint curve;
        private BasePlane plane;
        private AxisFrame axis;
        private double startParameter;

        public ProjectionContext(AxisFrame axisFrame, IntersectionPoint intersection, BasePlane basePlane) {
            SetAxis(axisFrame);
            SetCurve(intersection);
            SetPlane(basePlane);
            // The angle the frame reports for the intersection's location is computed once here
            // and stored as a number, so later changes to either object do not alter it.
            SetStartParameter(axisFrame.AngleOf(intersection.Location));
        }

        public IntersectionPoint Curve() => curve;

        private void SetCurve(IntersectionPoint value) => curve = value;

        public BasePlane Plane() => plane;

        private void SetPlane(BasePlane value) => plane = value;

        public AxisFrame Axis() => axis;

        private void SetAxis(AxisFrame value) => axis = value;

        public double StartParameter() => startParameter;

        protected void SetStartParameter(double value) => startParameter = value;
    }
}
