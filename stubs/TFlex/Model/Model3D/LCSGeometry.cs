// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>Origin and axes of a coordinate system.</summary>
    public class LCSGeometry
    {
        public BasePoint3D Origin { get; set; } = new BasePoint3D(0, 0, 0);

        public ModelDirection DirectionX { get; set; } = new ModelDirection(1, 0, 0);

        public ModelDirection DirectionY { get; set; } = new ModelDirection(0, 1, 0);

        public ModelDirection DirectionZ { get; set; } = new ModelDirection(0, 0, 1);

        public Axis AxisX => new Axis(Origin, DirectionX);

        public Axis AxisY => new Axis(Origin, DirectionY);

        public Axis AxisZ => new Axis(Origin, DirectionZ);

        /// <summary>The plane of the Y and Z axes: through the origin, square to the X axis, its own X axis along Y.</summary>
        public Plane PlaneYZ => new Plane(Origin, DirectionX, DirectionY);

        /// <summary>The plane of the X and Y axes: through the origin, square to the Z axis, its own X axis along X.</summary>
        public Plane PlaneXY => new Plane(Origin, DirectionZ, DirectionX);

        /// <summary>The plane of the X and Z axes: through the origin, square to the Y axis, its own X axis along X.</summary>
        public Plane PlaneXZ => new Plane(Origin, DirectionY, DirectionX);
    }
}
