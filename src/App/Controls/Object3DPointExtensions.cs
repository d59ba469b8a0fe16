using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Controls
{
    /// <summary>
    /// Содержит методы позволяющие получить BasePoint3D из указанных сущностей. BasePoint - базовая точка эскиза используемая для вызова инструментов построения и редактирования. Данное расширение необходимо для обращения к свойству BasePoint3D из разных сущностей
    /// </summary>
    public static class Object3DPointExtensions
    {
        /// <summary>
        /// Возвращает точку простроения относительно трехмерного объекта поддерживаемых типов (LCS,Node,Vertex,Edge,Loop)
        /// </summary>
        /// <param name="source">Объект-источник получения базовой точки. Поддерживаемые типы: LCS,Node,Vertex,Edge,Loop</param>
        /// <returns>Возвращает базовую точку построения (для вызова инструментов)</returns>
        public static BasePoint3D GetBasePoint(this Object3D source)
        {
            BasePoint3D point = null;
            // Unsupported object types fall through and leave the result null, so callers must
            // handle a null point.
            switch (source)
            {
                case LCS:
                    point = (source as LCS)?.Geometry.Origin;
                    break;
                case Node3D:
                    point = (source as Node3D)?.Geometry.Point;
                    break;
                case TopolReference:
                    {
                        var reference = source as TopolReference;
                        // Vertex, edge and loop are checked on a fresh reference to the topology,
                        // and the point is read from that reference.
                        switch (reference?.Topol)
                        {
                            case ModelVertex vertex1:
                                point = (reference.Topol.CreateReference().Topol as BaseVertex)?.Point;
                                break;
                            // Only circle and ellipse edges give a point; a straight or other
                            // curve returns null.
                            case ModelEdge when reference.Topol.CreateReference().Topol is ModelEdge edgeRef && (edgeRef.Geometry.Curve is ModelCircleCurve || edgeRef.Geometry.Curve is ModelEllipseCurve):
                                point = edgeRef.Geometry.CurvePoint;
                                break;
                            // For a loop only its first edge is tested, so a loop whose first edge
                            // is not a circle or ellipse returns null even if a later edge is one.
                            case ModelLoop when reference.Topol.CreateReference().Topol is ModelLoop loopRef && loopRef.Edges[0] is ModelEdge edgeRef && (edgeRef.Geometry.Curve is ModelCircleCurve || edgeRef.Geometry.Curve is ModelEllipseCurve):
                                point = edgeRef.Geometry.CurvePoint;
                                break;
                        }

                        break;
                    }
            }
            return point;
        }
    }
}
