using App.Fragments;
using App.Model.Processing;
using WELBETOR.RalreRio.Shared.Classes;
using Localization2;
using System;
using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace Dialogs
{
    /// <summary>
    /// Extension helpers over T-FLEX 3D objects. Methods that read geometry return null when the
    /// object type or surface is not one they handle, rather than throwing.
    /// </summary>
    public static class Model3DExtensions
    {
        /// <summary>
        /// Получить направление LCS линии или грани.
        /// </summary>
        /// <param name="lcs">LCS</param>
        /// <returns></returns>
        public static BaseDirection GetDirection(this Object3D lcs)
        {
            BaseDirection result = null;
            if (lcs is TopolReference)
            {
                var lcsOperationReference = lcs as TopolReference;
                if (lcsOperationReference.Topol is ModelEdge)
                {
                    // Works on a fresh reference to the topol rather than the stored one; only
                    // circle and ellipse edges give a result, any other curve leaves the result
                    // null.
                    var lcsEdge = lcsOperationReference.Topol.CreateReference().Topol as ModelEdge;
                    if (lcsEdge.Geometry.Curve is ModelCircleCurve || lcsEdge.Geometry.Curve is ModelEllipseCurve)
                    {
                        result = GetBaseDirectionForCircleOrEllipse(lcsEdge);
                    }
                }
                else if (lcsOperationReference.Topol is ModelLoop)
                {
                    // Only the first face of the loop is used. If the loop has no faces, indexing
                    // Faces[0] throws rather than returning null.
                    var lcsFace = (((lcsOperationReference.Topol.CreateReference().Topol as ModelLoop).Faces[0] as ModelFace)) as ModelFace;
                    if (lcsFace != null)
                    {
                        result = lcsFace.Geometry.Direction;
                    }
                }

            }

            return result;
        }

        /// <summary>
        /// Получить основную ось у плоскости эллипса и окружности
        /// </summary>
        /// <param name="reference">Ссылка на эллипс или окружность</param>
        /// <returns></returns>
        private static BaseDirection GetBaseDirectionForCircleOrEllipse(this ModelEdge reference)
        {
            var direction = reference.Geometry.Direction;
            // Falls back to the edge's own direction when no adjacent face is parallel to it or
            // the edge has no faces.
            BaseDirection result = direction;
            foreach (var loop in reference.Loops)
            {
                var baseLoop = loop as ModelLoop;

                // Loops without geometry or without faces are skipped; Faces[0] is the only face
                // examined per loop.
                if (baseLoop.Geometry != null && baseLoop.Faces != null && baseLoop.Faces.Length > 0)
                {
                    var faceDirection = ((baseLoop.Faces[0]) as ModelFace).Geometry.Direction;

                    // Rounds the dot product of the two unit vectors to 2 decimals, so a face
                    // counts as parallel when |cos| rounds to 1, i.e. |cos| >= 0.995 (about 5.7
                    // degrees or less). Opposite normals (dot -1) also match because of Math.Abs.
                    var result2 = System.Math.Abs(Math.Round(direction.NormalizedVector() * faceDirection.NormalizedVector(), 2));

                    if (result2 == 1)
                    {
                        result = faceDirection;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        ///     Получить направление оси ОСК, ребра, плоской грани или рабочей плоскости
        /// </summary>
        /// <param name="self"></param>
        /// <param name="orientation"></param>
        /// <returns></returns>
        public static BaseDirection GetLcsDirection(this Object3D self,
            LCSOrientation orientation = LCSOrientation.Auto)
        {
            BaseDirection result = null;
            try
            {
                switch (self)
                {
                    case LCS bpLCS:
                        switch (orientation)
                        {
                            case LCSOrientation.XAxis:
                            case LCSOrientation.Auto:
                                result = bpLCS.Geometry.DirectionX;
                                break;
                            case LCSOrientation.YAxis:
                                result = bpLCS.Geometry.DirectionY;
                                break;
                            case LCSOrientation.ZAxis:
                                result = bpLCS.Geometry.DirectionZ;
                                break;
                        }

                        break;
                    case TopolReference bpTopolReference
                        when bpTopolReference.Topol is ModelEdge bpEdge:
                        {
                            var baseEdge = bpEdge.CreateReference().Topol as BaseEdge;
                            if (baseEdge is ModelEdge modelEdge && modelEdge.Geometry.Direction != null)
                            {
                                result = modelEdge.Geometry.Direction;
                            }
                            else if (baseEdge.Curve is LineCurve lineCurve)
                            {
                                result = lineCurve.Line.Direction;
                            }
                            else
                            {
                                // Neither a model edge with a direction nor a straight line: the
                                // first element of the derivatives at the interval start is taken
                                // as the tangent there.
                                result = baseEdge.Curve.Derivative(baseEdge.Interval.Start, 3)[0];
                            }

                            break;
                        }
                    case TopolReference bpTopolReference
                        when bpTopolReference.Topol is ModelFace bpFace:
                        {
                            var baseFace = bpFace.CreateReference().Topol as BaseFace;
                            // Only planar faces give an axis; any other surface leaves the result
                            // null.
                            if (!(baseFace.Surface is BasePlaneSurface bpPlaneSurface)) break;
                            switch (orientation)
                            {
                                case LCSOrientation.XAxis:
                                    result = bpPlaneSurface.Plane.XAxis;
                                    break;
                                case LCSOrientation.YAxis:
                                    // Y is built as Normal x XAxis, so X, Y and the normal form a
                                    // right-handed frame.
                                    result = bpPlaneSurface.Plane.Normal.CrossProduct(bpPlaneSurface.Plane.XAxis);
                                    break;
                                case LCSOrientation.ZAxis:
                                // Auto means the face normal for faces and workplanes, but the X
                                // axis for a coordinate system (see the LCS case).
                                case LCSOrientation.Auto:
                                    // A model face's own Direction is preferred over the bare
                                    // plane normal, since it may carry orientation the plane does
                                    // not.
                                    result = baseFace is ModelFace modelFace
                                        ? modelFace.Geometry.Direction
                                        : bpPlaneSurface.Plane.Normal;
                                    break;
                            }

                            break;
                        }
                    case Workplane bpWorkplane:
                    {
                        // A workplane without a computed plane yields null for every orientation,
                        // including Z and Auto.
                        if (bpWorkplane.Geometry.Plane == null) break;
                        switch (orientation)
                        {
                            case LCSOrientation.XAxis:
                                result = bpWorkplane.Geometry.Plane.XAxis;
                                break;
                            case LCSOrientation.YAxis:
                                result = bpWorkplane.Geometry.Plane.Normal.CrossProduct(bpWorkplane.Geometry.Plane
                                    .XAxis);
                                break;
                            case LCSOrientation.ZAxis:
                                result = bpWorkplane.Geometry.Direction;
                                break;
                            case LCSOrientation.Auto: result = bpWorkplane.Geometry.Direction;
                                break;
                            }

                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure while reading geometry is rethrown as a DiagnosticException with
                // code 228. Only the message is carried over, not the inner exception.
                throw new DiagnosticException(exception.Message, 228, ResourceStrings.aJe(), ResourceStrings.aJF());
            }

            return result;
        }

        /// <summary>
        ///     Установить местоположение LCS на PointsLCS, если target - не PointsLCS, сначала создайте его из этого
        /// </summary>
        /// <param name="self"></param>
        /// <param name="point"></param>
        /// <param name="done"></param>
        /// <returns></returns>
        public static PointsLCS ToPointsLcsWithOrigin(this LCS self, ModelPoint3D point, out bool done)
        {
            done = false;
            // An existing PointsLCS is changed in place. Any other LCS is cloned first and the
            // original is left unchanged.
            var pLCS = self is PointsLCS ? (PointsLCS) self : null;
            if (pLCS == null)
            {
                pLCS = self.ClonePointsLcs();
                // done tells the caller that a new PointsLCS was created, so the caller owns it.
                done = true;
            }

            pLCS.PointToOrigin = point;
            return pLCS;
        }

        /// <summary>
        ///     Установить местоположение LCS на PointsLCS, если target - не PointsLCS, сначала создайте его из этого
        /// </summary>
        /// <param name="self"></param>
        /// <param name="point"></param>
        /// <param name="sameObject">
        /// if the type of given point is ModelPoint3D than use it as is, otherwise create new ModelPoint3D instance
        /// </param>
        /// <returns></returns>
        public static PointsLCS ToPointsLcsXPoint(this LCS self, BasePoint3D point, bool sameObject)
        {
            ModelPoint3D modelPoint;
            // A new auxiliary coordinate node is created unless the point is already a
            // ModelPoint3D and sameObject asks to reuse it. Regenerate must run before reading
            // node.Geometry.Point.
            if (point is ModelPoint3D == false || sameObject == false)
            {
                var node = new CoordinateNode3D(self.Document)
                    {X = point.X, Y = point.Y, Z = point.Z};
                node.Auxiliary = true;
                node.Regenerate(true);
                modelPoint = node.Geometry.Point;
            }
            else
            {
                modelPoint = point as ModelPoint3D;
            }

            var done = false;
            // For a non-PointsLCS a clone is made at the current origin. The done flag is not
            // returned, so the caller cannot tell that a new object was created.
            var result = self is PointsLCS self1
                ? self1
                : self.ToPointsLcsWithOrigin(self.Geometry.Origin, out done);
            if (result != null)
            {
                // Direction and point definitions of an axis exclude each other, so the direction
                // is cleared before the point is set.
                result.DirectionToAxisX = null;
                result.PointToAxisX = modelPoint;
            }

            return result;
        }

        /// <summary>
        ///     Установить местоположение LCS на PointsLCS, если target - не PointsLCS, сначала создайте его из этого
        /// </summary>
        /// <param name="self"></param>
        /// <param name="direction"></param>
        /// <param name="sameObject">
        /// if the type of given direction is ModelDirection than use it as is, otherwise create new ModelPoint3D instance
        /// </param>
        /// <returns></returns>
        public static PointsLCS ToPointsLcsXDirection(this LCS self, BaseDirection direction, bool sameObject)
        {
            ModelPoint3D axis = null;
            ModelDirection modelDirection = null;
            if (direction is ModelDirection == false || sameObject == false)
            {
                // The axis point is the origin shifted by the direction vector. It is divided by
                // the document unit scale because node coordinates are in document units, while
                // geometry is in model units. Example: origin (0.1,0,0), direction (1,0,0), scale
                // 0.001 gives X = 1100.
                var node = new CoordinateNode3D(self.Document)
                {
                    X = (self.Geometry.Origin.X + direction.X) / new UnitConverter(self.Document).Scale,
            Y = (self.Geometry.Origin.Y + direction.Y) / new UnitConverter(self.Document).Scale,
            Z = (self.Geometry.Origin.Z + direction.Z) / new UnitConverter(self.Document).Scale
        };
        node.Auxiliary = true;
        node.Regenerate(true);
        axis = node.Geometry.Point;
    }
    else
    {
        modelDirection = direction as ModelDirection;
    }

    var done = false;
    var result = self is PointsLCS self1
        ? self1
        : self.ToPointsLcsWithOrigin(self.Geometry.Origin, out done);
    if (result != null)
    {
        if (modelDirection == null)
        {
            result.DirectionToAxisX = null;
            result.PointToAxisX = axis;
        }
        else
        {
            result.PointToAxisX = null;
            result.DirectionToAxisX = modelDirection;
        }
    }


    return result;
}

/// <summary>
///     Установить местоположение LCS на PointsLCS, если target - не PointsLCS, сначала создайте его из этого
/// </summary>
/// <param name="self"></param>
/// <param name="plane"></param>
/// <param name="sameObject">
/// if the type of given direction is ModelPlane than use its Normal as is, otherwise create new ModelPoint3D instance
/// </param>
/// <returns></returns>
public static PointsLCS ToPointsLcsXPlane(this LCS self, BasePlane plane, bool sameObject)
{
    ModelPoint3D axis = null;
    ModelDirection modelDirection = null;

    if (plane is ModelPlane == false || sameObject == false)
    {
        var node = new CoordinateNode3D(self.Document)
        {
            X = (self.Geometry.Origin.X + plane.Normal.X) / new UnitConverter(self.Document).Scale,
            Y = (self.Geometry.Origin.Y + plane.Normal.Y) / new UnitConverter(self.Document).Scale,
            Z = (self.Geometry.Origin.Z + plane.Normal.Z) / new UnitConverter(self.Document).Scale
        };
        node.Auxiliary = true;
        node.Regenerate(true);
        axis = node.Geometry.Point;
    }
    else
    {
        // Only the plane normal is used for the axis; with a ModelPlane it is passed on as a
        // ModelDirection when the cast succeeds.
        modelDirection = plane.Normal as ModelDirection;
    }

    var done = false;
    var result = self is PointsLCS self1
        ? self1
        : self.ToPointsLcsWithOrigin(self.Geometry.Origin, out done);
    if (result != null)
    {
        if (modelDirection == null)
        {
            result.DirectionToAxisX = null;
            result.PointToAxisX = axis;
        }
        else
        {
            result.PointToAxisX = null;
            result.DirectionToAxisX = modelDirection;
        }
    }


    return result;
}

/// <summary>
///     Установить начало LCS в точку; если target - не PointsLCS, сначала создайте его из этого
/// </summary>
/// <param name="self"></param>
/// <param name="point"></param>
/// <param name="sameObject">
/// if the type of given point is ModelPoint3D than use it as is, otherwise create new ModelPoint3D instance
/// </param>
public static PointsLCS ToPointsLcsFromPoint(this LCS self, BasePoint3D point, bool sameObject)
{
    ModelPoint3D modelPoint;
    if (point is ModelPoint3D == false || sameObject == false)
    {
        var node = new CoordinateNode3D(self.Document)
            {X = point.X, Y = point.Y, Z = point.Z};
        node.Auxiliary = true;
        node.Regenerate(true);
        modelPoint = node.Geometry.Point;
    }
    else
    {
        modelPoint = point as ModelPoint3D;
    }

    var done = false;
    // Only the origin changes; the existing axis definitions of a PointsLCS stay as they are.
    return self.ToPointsLcsWithOrigin(modelPoint, out done);
}

/// <summary>
///     Установить местоположение LCS на PointsLCS, если target - не PointsLCS, сначала создайте его из этого
/// </summary>
/// <param name="self"></param>
/// <param name="point"></param>
/// <param name="sameObject">
/// if the type of given point is ModelPoint3D than use it as is, otherwise create new ModelPoint3D instance
/// </param>
public static PointsLCS ToPointsLcsYPoint(this LCS self, BasePoint3D point, bool sameObject)
{
    ModelPoint3D modelPoint;

    if (point is ModelPoint3D == false || sameObject == false)
    {
        var node = new CoordinateNode3D(self.Document)
            {X = point.X, Y = point.Y, Z = point.Z};
        node.Auxiliary = true;
        node.Regenerate(true);
        modelPoint = node.Geometry.Point;
    }
    else
    {
        modelPoint = point as ModelPoint3D;
    }

    var done = false;
    var result = self is PointsLCS self1
        ? self1
        : self.ToPointsLcsWithOrigin(self.Geometry.Origin, out done);
    if (result != null)
    {
        result.DirectionToAxisY = null;
        result.PointToAxisY = modelPoint;
    }

    return result;
}

/// <summary>
///     Установить местоположение LCS на PointsLCS, если target - не PointsLCS, сначала создайте его из этого
/// </summary>
/// <param name="self"></param>
/// <param name="direction"></param>
/// <param name="sameObject">
/// if the type of given direction is ModelDirection than use it as is, otherwise create new ModelPoint3D instance
/// </param>
/// <returns></returns>
public static PointsLCS ToPointsLcsYDirection(this LCS self, BaseDirection direction, bool sameObject)
{
    ModelPoint3D axis = null;
    ModelDirection modelDirection = null;
    if (direction is ModelDirection == false || sameObject == false)
    {
        var node = new CoordinateNode3D(self.Document)
        {
            X = (self.Geometry.Origin.X + direction.X) * 1 / new UnitConverter(self.Document).Scale,
            Y = (self.Geometry.Origin.Y + direction.Y) * 1 / new UnitConverter(self.Document).Scale,
            Z = (self.Geometry.Origin.Z + direction.Z) * 1 / new UnitConverter(self.Document).Scale
        };
        node.Auxiliary = true;
        node.Regenerate(true);
        axis = node.Geometry.Point;
    }
    else
    {
        modelDirection = direction as ModelDirection;
    }

    var done = false;
    var result = self is PointsLCS self1
        ? self1
        : self.ToPointsLcsWithOrigin(self.Geometry.Origin, out done);
    if (result != null)
    {
        if (modelDirection == null)
        {
            result.DirectionToAxisY = null;
            result.PointToAxisY = axis;
        }
        else
        {
            result.PointToAxisY = null;
            result.DirectionToAxisY = modelDirection;
        }
    }


    return result;
}


/// <summary>
///     Установить местоположение LCS на PointsLCS, если target - не PointsLCS, сначала создайте его из этого
/// </summary>
/// <param name="self"></param>
/// <param name="plane"></param>
/// <param name="sameObject">
/// if the type of given direction is ModelPlane than use its Normal as is, otherwise create new ModelPoint3D instance
/// </param>
/// <returns></returns>
public static PointsLCS ToPointsLcsYPlane(this LCS self, BasePlane plane, bool sameObject)
{
    ModelPoint3D axis = null;
    ModelDirection modelDirection = null;

    if (plane is ModelPlane == false || sameObject == false)
    {
        var node = new CoordinateNode3D(self.Document)
        {
            X = (self.Geometry.Origin.X + plane.Normal.X) * 1 / new UnitConverter(self.Document).Scale,
            Y = (self.Geometry.Origin.Y + plane.Normal.Y) * 1 / new UnitConverter(self.Document).Scale,
            Z = (self.Geometry.Origin.Z + plane.Normal.Z) * 1 / new UnitConverter(self.Document).Scale
        };
        node.Auxiliary = true;
        node.Regenerate(true);
        axis = node.Geometry.Point;
    }
    else
    {
        modelDirection = plane.Normal as ModelDirection;
    }

    var done = false;
    var result = self is PointsLCS self1
        ? self1
        : self.ToPointsLcsWithOrigin(self.Geometry.Origin, out done);
    if (result != null)
    {
        if (modelDirection == null)
        {
            result.DirectionToAxisY = null;
            result.PointToAxisY = axis;
        }
        else
        {
            result.PointToAxisY = null;
            result.DirectionToAxisY = modelDirection;
        }
    }


    return result;
}

/// <summary>
///     Создать его экземпляр PointsLCS
/// </summary>
/// <param name="self"></param>
/// <returns></returns>
public static PointsLCS ClonePointsLcs(this LCS self)
{
    // The clone keeps the current origin and the X and Y directions of the source. Z follows from
    // these two.
    var result = new PointsLCS(self.Document)
    {
        PointToOrigin = self.Geometry.Origin,
        DirectionToAxisX = self.Geometry.DirectionX,
        DirectionToAxisY = self.Geometry.DirectionY
    };

    // A first regenerate without a full update is done before ChangeConnectorParameters, so the
    // new LCS exists when its connector data is written.
    result.Regenerate(false);

    #region COPY CONNECTOR PARAMETERS

    if (self.IsConnector() && self.ConnectorParameters != null && self.ConnectorParameters.Count > 0)
    {
        // Text and real parameters are copied. A parameter bound to a variable keeps that binding;
        // only unbound ones are copied as plain values. Parameters of any other kind are skipped.
        var connectorParameters = ((LCS) result).ChangeConnectorParameters();
        for (var i = 0; i < self.ConnectorParameters.Count; i++)
        {
            string key = self.ConnectorParameters.GetParameter(i);
            if (self.ConnectorParameters.IsText(i))
            {
                var variable = self.ConnectorParameters.GetVariable(i);
                if (variable != null)
                {
                    connectorParameters.SetTextValue(key, variable);
                }
                else
                {
                    var value = self.ConnectorParameters.GetTextValue(i);
                    connectorParameters.SetTextValue(key, value);
                }
            }
            else if (self.ConnectorParameters.IsReal(i))
            {
                var variable = self.ConnectorParameters.GetVariable(i);
                if (variable != null)
                {
                    connectorParameters.SetRealValue(key, variable);
                }
                else
                {
                    var value = self.ConnectorParameters.GetRealValue(i);
                    connectorParameters.SetRealValue(key, value);
                }
            }
        }
    }

    #endregion

    // A full regenerate after the copy so the connector parameters take effect.
    result.Regenerate(true);

    return result;
}

/// <summary>
/// Получить плоскость объекта
/// </summary>
/// <param name="source">ссылка на объект</param>
/// <param name="document">ссылка на документ</param>
/// <returns></returns>
public static BasePlane GetPlane(this Object3D source, Document document = null)
{
    // A document counts as an assembly context only if it has 3D assembly context data. In that
    // case the workplane's plane is read through a reference created in that document.
    bool isAssembly = false;
    if (document != null)
    {
        var contextData = Document3D.GetAssemblyContextData3D(document);
        if (contextData != null)
        {
            isAssembly = true;
        }
    }

    BasePlane result = null;
    if (source is Workplane)
    {
        if (isAssembly)
        {
            var sourceWp = document == null ? 
                (source as Workplane).CreateReference() as ReferenceWorkplane 
                : (source as Workplane).CreateReference(document) as ReferenceWorkplane;

            if (sourceWp != null)
                 result = sourceWp.Geometry.Plane;
        }
        else
        {
            result = (source as Workplane).Geometry.Plane;
        }
    }
    else if (source is TopolReference topolReference1)
    {
        // Only faces with a PlaneSurface give a plane. Other topologies and surfaces return null.
        if (topolReference1.Topol is BaseFace && (topolReference1.Topol as BaseFace).Surface is PlaneSurface)
            result = document == null 
                ? ((topolReference1.Topol.CreateReference().Topol as BaseFace).Surface as PlaneSurface).Plane 
                : ((topolReference1.Topol.CreateReference(document).Topol as BaseFace).Surface as PlaneSurface).Plane;
    }

    return result;
}

/// <summary>
///Проверить плоскость объекта / производителя на нулевое значение
/// </summary>
/// <param name="source"></param>
/// <returns></returns>
public static bool HasPlane(this Object3D source)
{
    var result = false;

    switch (source)
    {
        case Workplane _:
            result = ((source as Workplane)?.Geometry.Plane != null);
            break;
        case TopolReference topolReference
            when topolReference.Topol is BaseFace && (topolReference.Topol as BaseFace)?.Surface is PlaneSurface:
            result = ((topolReference.Topol as BaseFace)?.Surface as PlaneSurface)?.Plane != null;
            break;
    }

    return result;
}

/// <summary>
/// Получить цилиндрическую поверхность
/// </summary>
/// <param name="source"></param>
/// <returns></returns>
public static BaseCylinderSurface GetCylinderSurface(this BaseTopol source)
{
    BaseCylinderSurface result = null;

    try
    {
        // If reading the surface from the base face throws, the ModelFace geometry is tried
        // instead. A second failure is swallowed and null is returned.
        if (source is BaseFace && (source as BaseFace)?.Surface is BaseCylinderSurface)
            result = (source as BaseFace)?.Surface as BaseCylinderSurface;
    }
    catch (Exception)
    {
        try
        {
            if (source is ModelFace && (source as ModelFace)?.Geometry != null &&
                (source as ModelFace)?.Geometry.Surface is BaseCylinderSurface)
                result = (source as ModelFace)?.Geometry.Surface as BaseCylinderSurface;
        }
        catch (Exception)
        {
            // ignored
        }
    }

    return result;
}

/// <summary>
/// Обернуть операцию для поиска точек
/// </summary>
/// <param name="source">источник</param>
/// <returns></returns>
public static IPointSolver AsOperationWrapper(this Operation source)
{
   return new OperationProbe(source);
}

/// <summary>
/// Обернуть грань для поиска точек
/// </summary>
/// <param name="source">источник</param>
/// <returns></returns>
public static IPointSolver AsTopolWrapper(this TopolReference source)
{
   return FaceProbe.WrapTopolFace(source);
}

/// <summary>
/// Метод сравнения двух точек (сравнение с точностью).
/// </summary>
/// <param name="p1"></param>
/// <param name="p2"></param>
/// <returns></returns>
public static int CompareCoordinates(this BasePoint3D p1, BasePoint3D p2)
{
    // Coordinates within 1e-5 of each other count as equal. Example: X 1.000004 and 1.0 are equal,
    // 1.00002 is not.
    var mul = 0.00001;

    // если координаты равны
    if (Math.Abs(p1.X - p2.X) < mul && Math.Abs(p1.Y - p2.Y) < mul && Math.Abs(p1.Z - p2.Z) < mul)
    {
        return 0;
    }

    // если значение X первой координаты < значения X второй координаты
    if (p1.X < p2.X - mul)
    {
        return -1;
    }

    // если значение X первой координаты > значения X второй координаты
    if (p1.X > p2.X + mul)
    {
        return 1;
    }

    // если значение Y первой координаты < значения Y второй координаты
    if (p1.Y < p2.Y - mul)
    {
        return -1;
    }

    // если значение Y первой координаты > значения Y второй координаты
    if (p1.Y > p2.Y + mul)
    {
        return 1;
    }

    // если значение Z первой координаты < значения Z второй координаты
    if (p1.Z < p2.Z - mul)
    {
        return -1;
    }

    // если значение Z первой координаты > значения Z второй координаты
    if (p1.Z > p2.Z + mul)
    {
        return 1;
    }

    // Only reached if a coordinate is NaN. 2 is outside the usual -1/0/1 range, so callers that
    // sort with this must handle it.
    return 2;
}

/// <summary>
/// Получить дочерние группы группы.
/// </summary>
/// <param name="self">группа</param>
public static Model3DObjectGroup[] GetChildGroups(this Model3DObjectGroup self)
{
    var result = new List<Model3DObjectGroup>();
    // Scans every object in the document, so the cost grows with document size. The group itself
    // is excluded.
    foreach (var feature in self.Document.GetObjects())
    {
        if (feature is Model3DObjectGroup && feature != self)
        {
            // A group that lists self as a parent more than once is added once per such link, so
            // the result can hold duplicates.
            foreach (ParentObject parent in feature.Parents)
            {
                if (parent != null && parent.Object != null && parent.Object is Model3DObjectGroup
                    && ((parent.Object as Model3DObjectGroup) == self))
                {
                    result.Add(feature as Model3DObjectGroup);
                }
            }
        }
    }

    return result.ToArray();
}

/// <summary>
/// Получить родительские группы группы.
/// </summary>
/// <param name="self">группа</param>
public static Model3DObjectGroup[] GetParentGroups(this Model3DObjectGroup self)
{
    var result = new List<Model3DObjectGroup>();
    // Only direct parents that are groups are returned; other parent kinds and null entries are
    // skipped.
    foreach (ParentObject parent in self.Parents)
    {
        if (parent != null && parent.Object != null && parent.Object is Model3DObjectGroup)
        {
            var group = parent.Object as Model3DObjectGroup;
            if (group != null)
            {
                result.Add(group);
            }
        }
    }

    return result.ToArray();
}
}
}
