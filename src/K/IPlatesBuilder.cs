using G;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace K
{
    /// <summary>
    /// The plates builder: plates along a line, between two points or through three points.
    /// </summary>
    public interface IPlatesBuilder
    {
        /// <summary>
        /// All three overloads share every parameter except the model points, which always come
        /// just before basePoint.
        /// </summary>
        J.CreatedPlates A(Document document, D.RequestDataContext data, PointsLCS lcs, BaseDirection direction, BasePoint3D basePoint, PointsRequestKind kind, PlateOrientation mode, bool reversed, Parameter length, Parameter offset, Parameter angle, bool closed);

        J.CreatedPlates A(Document document, D.RequestDataContext data, PointsLCS lcs, BaseDirection direction, ModelPoint3D first, ModelPoint3D second, BasePoint3D basePoint, PointsRequestKind kind, PlateOrientation mode, bool reversed, Parameter length, Parameter offset, Parameter angle, bool closed);

        /// <summary>
        /// length, offset and angle are all of type Parameter, so passing them in the wrong order
        /// still compiles; keep the declared order.
        /// </summary>
        J.CreatedPlates A(Document document, D.RequestDataContext data, PointsLCS lcs, BaseDirection direction, ModelPoint3D first, ModelPoint3D second, ModelPoint3D third, BasePoint3D basePoint, PointsRequestKind kind, PlateOrientation mode, bool reversed, Parameter length, Parameter offset, Parameter angle, bool closed);
    }
}
