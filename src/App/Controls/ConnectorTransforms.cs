/*
 * Extension helpers that turn selected 3D model objects into geometry the connector commands use.
 * ToPointsLcs copies a connector LCS into a new point-defined LCS that carries the same connector
 * parameters. The two GetBasePlanesOfFragments overloads collect planes from workplanes and planar
 * faces, and map assembly workplanes back into fragment coordinates. GetCylinderFaces keeps only
 * faces with cylindrical surfaces. The methods keep no state of their own.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
namespace App.Controls
{
    public static class ConnectorTransforms
    {
        /// <summary>
        /// Создает новый LCS с параметрами, аналогичными GroupLCS
        /// и добавляет его в документ.
        /// </summary>
        public static PointsLCS ToPointsLcs(this LCS groupLCS)
        {
            // The new LCS is created in the source LCS's document and takes its origin and its X
            // and Y directions, so it sits in the same place with the same orientation.
            PointsLCS pointsLCS = new PointsLCS(groupLCS.Document);
            pointsLCS.PointToOrigin = groupLCS.Geometry.Origin;
            pointsLCS.DirectionToAxisX = groupLCS.Geometry.DirectionX;
            pointsLCS.DirectionToAxisY = groupLCS.Geometry.DirectionY;

            // The LCS is regenerated with false before its connector parameters are changed, and
            // again with true at the end once they are written.
            pointsLCS.Regenerate(false);

            // Connector parameters are copied only when the source is a connector with at least
            // one parameter; otherwise the result is a plain LCS.
            if (groupLCS.IsConnector() && groupLCS.ConnectorParameters != null && groupLCS.ConnectorParameters.Count > 0)
            {
                //Получили параметры присоединительной СК
                ConnectorParameters connectorParameters = pointsLCS.ChangeConnectorParameters();
                // Parameters are copied by index; a parameter that is neither real nor text is
                // skipped.
                for (int i = 0; i < groupLCS.ConnectorParameters.Count; i++)
                {
                    //Имя параметра i
                    string parameterName = groupLCS.ConnectorParameters.GetParameter(i);
                    if (groupLCS.ConnectorParameters.IsReal(i))
                    {
                        // A real parameter is written as a Variable whose expression is the text
                        // of a MeasureSpec built from the source LCS id and the parameter name, so
                        // the copy holds an expression, not a number.
                        var s = MeasureSpec.Create(groupLCS.ObjectId.ToString(), parameterName);
                        // только для кода!, поэтому делаем сразу запись строки!!!
                        connectorParameters.SetRealValue(parameterName, new Variable(groupLCS.Document) { Expression = s.ToString() });
                        continue;
                    }
                    if (groupLCS.ConnectorParameters.IsText(i))
                    {
                        // A text parameter uses MeasureSpec.CreateConstant and a Variable
                        // constructed with true.
                        var s = MeasureSpec.CreateConstant(groupLCS.ObjectId.ToString(), parameterName);
                        // только для кода!, поэтому делаем сразу запись строки!!!
                        connectorParameters.SetTextValue(parameterName, new Variable(groupLCS.Document, true) { Expression = s.ToString() });
                        continue;
                    }
                }
            }
            pointsLCS.Regenerate(true);
            return pointsLCS;
        }
        /// <summary>
        /// Получить все рабочие плоскости.
        /// </summary>
        public static IEnumerable<BasePlane> GetBasePlanesOfFragments(this IEnumerable<Fragment3D> entities, Document documentToCompare)
        {
            // Each fragment is passed on as a ModelObject; all filtering and transformation happen
            // in the ModelObject overload.
            return entities.Select(e => e as ModelObject).GetBasePlanesOfFragments(documentToCompare);
        }
        /// <summary>
        /// Вернуть все выбранные рабочие плоскости и плоские грани с приведением к исходной имеведению документа
        /// </summary>
        public static IEnumerable<BasePlane> GetBasePlanesOfFragments(this IEnumerable<ModelObject> entities, Document documentToCompare)
        {
            // This context may be null; it is used only to map workplanes back out of the
            // assembly.
            AssemblyContextData3D contextData = Document3D.GetAssemblyContextData3D(documentToCompare);
            List<BasePlane> basePlanes = new List<BasePlane>();

            foreach (ModelObject entity in entities)
            {
                BasePlane basePlane = null;
                // Only workplanes and topology references to faces can yield a plane; every other
                // object is ignored.
                if (entity is Workplane)
                {
                    basePlane = (entity as Workplane).Geometry.Plane;
                }
                else if (entity is TopolReference)
                {
                    if (entity is TopolReference topolReference)
                    {
                        ModelTopol item = topolReference.Topol;
                        if (item is ModelFace)
                        {
                            var modelFace = item as ModelFace;
                            if (modelFace != null)
                            {
                                // A face's plane is looked up in order: the geometry's own Plane,
                                // then a BasePlaneSurface in the geometry, then a BasePlaneSurface
                                // on the face; each later check runs only while nothing has been
                                // found.
                                if (modelFace.Geometry != null && modelFace.Geometry.Plane != null)
                                    basePlane = modelFace.Geometry.Plane;
                                if (basePlane == null && modelFace.Geometry != null && modelFace.Geometry.Surface != null
                                                                                    && modelFace.Geometry.Surface is BasePlaneSurface)
                                    basePlane = (modelFace.Geometry.Surface as BasePlaneSurface).Plane;
                                if (basePlane == null && modelFace.Surface != null && modelFace.Surface is BasePlaneSurface)
                                    basePlane = (modelFace.Surface as BasePlaneSurface).Plane;
                            }
                        }
                    }
                }
                //если результат не равен нулю то...
                if (basePlane != null)
                {
                    //Если есть контекст данных дла исходного документа, и это не TopolReference
                    //и объект взят из документа сборки
                    if (contextData != null && !(entity is TopolReference) && entity.Document == contextData.AssemblyDocument)
                    {
                        //получаем обратную трансформацию
                        AffineTransformation affineTransformation = contextData.FragmentTransformation.Inverse();
                        // The origin, normal and X axis are each multiplied by the inverse
                        // fragment transformation; if the fragment is shifted by 100 along X in
                        // the assembly, a workplane at assembly X = 100 comes back at X = 0. Faces
                        // reached through TopolReference are not transformed.
                        basePlane = new Plane(basePlane.Origin * affineTransformation, basePlane.Normal * affineTransformation, basePlane.XAxis * affineTransformation);
                    }
                    basePlanes.Add(basePlane);
                }
            }

            return basePlanes;
        }
        /// <summary>
        /// Вернуть все выбранные цилиндрические поверхности
        /// </summary>
        public static IEnumerable<BaseFace> GetCylinderFaces(this IEnumerable<ModelObject> entities)
        {
            // An empty input or one with no cylinder face references gives an empty list.
            List<BaseFace> entitiesCylinderSurfase = new List<BaseFace>();

            foreach (var entity in entities)
            {
                if (entity is TopolReference)
                {
                    TopolReference topolReference = entity as TopolReference;

                    if (topolReference.Topol is ModelFace)
                    {
                        ModelFace modelFace = topolReference.Topol as ModelFace;
                        if (modelFace.Surface is BaseCylinderSurface)
                            entitiesCylinderSurfase.Add(modelFace);
                    }
                }
            }
            return entitiesCylinderSurfase;
        }
    }
}
