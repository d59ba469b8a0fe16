/*
 * Returns a new PlaneDecorator on every call, typed only as IReferenceWriter<BasePlane>.
 */
namespace Dialogs
{
    using TFlex.Model.Model3D.Geometry;

    public static class PlaneDecoratorFactory
    {
        public static IReferenceWriter<BasePlane> Create()
        {
            return new PlaneDecorator();
        }
    }
}
