using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace AnchorPlate
{
    /// <summary>
    /// A fragment a plate is set on (a fitting hole, or a part picked from the context menu): its operation, the builder
    /// that reads it and the point it was picked at.
    /// </summary>
    public class SourceFragment
    {
        private readonly Operation operation;
        private readonly PlateBuilder builder;
        private readonly BasePoint3D point;

        public SourceFragment(Operation operation, PlateBuilder builder, BasePoint3D point)
        {
            this.operation = operation;
            this.builder = builder;
            this.point = point;
        }

        public Operation GetOperation() => operation;

    }
}
