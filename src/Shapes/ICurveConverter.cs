using Core;
using Geometry;
using TFlex.Model.Model3D.Geometry;
namespace Shapes {
    /// <summary>Интерфейс реализует строки.</summary>
    public interface ICurveConverter : ILocalPlane, CurvePairBase {
        /// <summary>Получить значение ориентации по умолчанию.</summary>
        /// <returns>Возвращает значение ориентации по умолчанию.</returns>
        BaseDirection Direction();

        /// <summary>
        /// Converts one 3D point to local 2D; the flag changes the conversion, so keep callers'
        /// flag values as they are.
        /// </summary>
        Point2D ConvertPoint(BasePoint3D point, bool flag);

        /// <summary>
        /// Converts a whole array of points at once.
        /// </summary>
        Point2D[] ConvertPoints(BasePoint3D[] points);

        /// <summary>
        /// Samples the curve over the given interval into a 2D curve, using the converter for
        /// units. Origin is optional: null means the caller supplies no 2D origin.
        /// </summary>
        Curve2D SampleCurve(BaseCurve curve, BaseInterval interval, TFlex.Model.UnitConverter converter, Vector2D? origin = null);

        /// <summary>Получить массив вершин линии, поворотые на матрицу трансформации.</summary>
        /// <param name="verticesPoints">Расчитанные вершины.</param>
        /// <param name="direction">Направление в которое смотрит Y-координата вершины.</param>
        /// <returns>Возвращает массив расчитанных вершин.</returns>
        Point3D[] ToPoints(BasePoint3D[] verticesPoints, BaseDirection direction = null);

        /// <summary>Получить вершину, повернутую на матрицу трансформации.</summary>
        /// <param name="verticesPoint">Вершина.</param>
        /// <param name="direction">Направление в которое смотрит Y-координата вершины.</param>
        /// <returns>Возвращает преобразованную вершину.</returns>
        Point3D ToPoint(BasePoint3D verticesPoint, BaseDirection direction = null);

        /// <summary>Преобразовать базис вершины curve в 3D вершину. </summary>
        /// <param name="curve">Кривая, к которой привязан базис вершины.</param>
        /// <param name="interval">Интервал, в котором расположена вершина.</param>
        /// <param name="direction">Направление, в которое смотрит Y-координата вершины.</param>
        /// <returns>Возвращает преобразованную вершину.</returns>
        CurveRange CreateCurve(BaseCurve curve, BaseInterval interval, BaseDirection direction = null);

        /// <summary>Рассчитывает вершину по текущим координатам.</summary>
        Vector2D ScaleParameter(Vector2D prevVertexCs, double length);

        /// <summary>Проекция точки.</summary>
        Point3D ToPoint3D(Point2D pt);

        /// <summary>Преобразовать вершины curve в координатные вершины.</summary>
        /// <param name="curve">Кривая, вершины которой необходимо преобразовать.</param>
        CurveRange ToCurve(Curve2D curve, TFlex.Model.UnitConverter converter);
    }
}
