namespace c
{
    /// <summary>
    /// A plane that bounds an extrusion (049's ProfileExtrusionOperation builds
    /// its tilted end planes as these and makes plane surfaces of them).
    /// </summary>
    public class WorkPlane
    {
        private readonly TFlex.Model.Model3D.Geometry.Plane plane;

        public WorkPlane(TFlex.Model.Model3D.Geometry.Plane plane)
        {
            this.plane = plane;
        }

        public static explicit operator TFlex.Model.Model3D.Geometry.BasePlane(WorkPlane workPlane) => workPlane.plane;
    }
}
