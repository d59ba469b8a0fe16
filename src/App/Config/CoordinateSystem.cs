/*
 * Represents a local coordinate frame as an origin plus three direction vectors, with cached
 * sketch planes and axes built from them. It converts points, directions and whole frames between
 * global coordinates and this frame. Constructors and setters only store the origin and
 * directions. The cached planes and axes stay null until RebuildPlanesAndAxes builds them, and the
 * local conversions project onto those cached axes, so a frame must be rebuilt before
 * ToLocalPoint, ToLocalDirection or ToLocalFrame are used. The methods that derive a new frame
 * rebuild the frame they return, and the rotations rebuild this one, while the point-creation
 * methods write coordinate nodes into a document, scaled from model units into document units.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using a;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

namespace App.Config
{
    /// <summary>
    /// Класс представляющий локальную систему координат.
    /// </summary>
    public class CoordinateSystem
    {
        /// <summary>
        /// Origin of the frame; its setter also moves any planes already built, but not the cached
        /// axes.
        /// </summary>
        private Point3D origin;
        /// <summary>
        /// Cached sketch planes, null until RebuildPlanesAndAxes runs; each is built from Origin
        /// and two of the directions, so they no longer match the frame when a direction changes
        /// without a rebuild.
        /// </summary>
        private Geometry2.SketchPlane zxPlane, yxPlane, xyPlane;
        /// <summary>
        /// Cached axes through Origin along the normalized directions; ToLocalPoint and
        /// ToLocalDirection project onto them, so those calls need a prior RebuildPlanesAndAxes or
        /// they dereference null fields.
        /// </summary>
        private Axis axisX, axisY, axisZ;
        /// <summary>
        /// Axis directions as stored; only the origin/x/y constructor normalizes them, so every
        /// other path keeps whatever length it is given.
        /// </summary>
        private Direction directionX, directionY, directionZ;
        /// <summary>
        /// Scale factor handed to each sketch plane's ScaleFactor in RebuildPlanesAndAxes; the
        /// initializer of 1 is overwritten by every constructor.
        /// </summary>
        private double planeSize = 1;
        /// <summary>
        /// Creates a frame with no origin, directions, planes or axes; callers such as
        /// FrameAlongDirection fill these in afterwards and then rebuild.
        /// </summary>
        public CoordinateSystem(double dElementMultiplier = 1e-3)
        {
            planeSize = dElementMultiplier;
        }
        /// <summary>
        /// Множитель размеров, передаваемый в плоскости ЛСК, обычно используется 1e-3
        /// </summary>
        public double PlaneSize
        {
            get
            {
                return planeSize;
            }

            // Changing the factor leaves planes already built untouched; it takes effect at the
            // next RebuildPlanesAndAxes.
            set
            {
                planeSize = value;
            }
        }
        /// <summary>
        /// Получает начало ЛСК
        /// </summary>
        public Point3D Origin
        {
            get
            {
                return origin;
            }

            // During construction all planes are still null, so only the value is stored; after a
            // rebuild the three planes are moved to the new origin while axisX, axisY and axisZ
            // keep the old one until the next rebuild.
            set
            {
                origin = value;
                if (zxPlane != null)
                {
                    zxPlane.Origin = origin;
                }

                if (yxPlane != null)
                {
                    yxPlane.Origin = origin;
                }

                if (xyPlane != null)
                {
                    xyPlane.Origin = origin;
                }
            }
        }
        /// <summary>
        /// Возвращает ось Ох
        /// </summary>
        public Direction DirectionX
        {
            get
            {
                return directionX;
            }

            // Setting a direction does not rebuild planes or axes, and the value is stored without
            // normalization; the same holds for DirectionY and DirectionZ.
            set
            {
                directionX = value;
            }
        }
        /// <summary>
        /// Возвращает ось Оу
        /// </summary>
        public Direction DirectionY
        {
            get
            {
                return directionY;
            }

            set
            {
                directionY = value;
            }
        }
        /// <summary>
        /// Возвращает ось OZ
        /// </summary>
        public Direction DirectionZ
        {
            get
            {
                return directionZ;
            }

            set
            {
                directionZ = value;
            }
        }
        /// <summary>
        /// Возвращает плоскость ZOX привязанная к локальной системе координат
        /// </summary>
        public Geometry2.SketchPlane ZxPlane
        {
            get
            {
                return zxPlane;
            }
        }
        /// <summary>
        /// Возвращает плоскость YOX привязанная к локальной системе координат
        /// </summary>
        public Geometry2.SketchPlane YxPlane
        {
            get
            {
                return yxPlane;
            }
        }
        /// <summary>
        /// Возвращает плоскость XOY привязанная к локальной системе координат
        /// </summary>
        public Geometry2.SketchPlane XyPlane
        {
            get
            {
                return xyPlane;
            }
        }
        /// <summary>
        /// Конструктор LCS
        /// </summary>
        /// <param name="lcs">ЛСК</param>
        public CoordinateSystem(LCS lcs)
        {
            // The plane factor comes from the document's unit-to-meter factor rather than the 1e-3
            // default; origin and directions are copied from the frame's geometry, and planes and
            // axes are left unbuilt.
            planeSize = UnitScale.GetUnitToMeter(lcs.Document);
            Origin = new Point3D(lcs.Geometry.Origin);
            DirectionX = new Direction(lcs.Geometry.DirectionX);
            DirectionY = new Direction(lcs.Geometry.DirectionY);
            DirectionZ = new Direction(lcs.Geometry.DirectionZ);
        }
        /// <summary>
        /// Конструктор копирования
        /// </summary>
        /// <param name="lcs">ЛСК</param>
        public CoordinateSystem(CoordinateSystem lcs)
        {
            // Copies the factor, origin and directions into new objects; the source's cached
            // planes and axes are not carried over, so the copy needs RebuildPlanesAndAxes before
            // any local conversion.
            planeSize = lcs.planeSize;
            Origin = new Point3D(lcs.Origin);
            DirectionX = new Direction(lcs.DirectionX);
            DirectionY = new Direction(lcs.DirectionY);
            DirectionZ = new Direction(lcs.DirectionZ);
        }
        /// <summary>
        /// Конструктор инициализия
        /// </summary>
        /// <param name="origin">Начало</param>
        /// <param name="xDirection">направление оси Ох</param>
        /// <param name="yDirection">направление оси Оу</param>
        /// <param name="dElementMultiplier">Аргумент для создания LCS</param>
        public CoordinateSystem(Point3D origin, Direction xDirection, Direction yDirection, double dElementMultiplier = 1e-3)
        {
            // Assigns through the properties, so the Origin setter runs while the planes are still
            // null and only stores the point.
            PlaneSize = dElementMultiplier;
            Origin = origin;
            DirectionX = xDirection.NormalizedVector();
            DirectionY = yDirection.NormalizedVector();
            // Z is the normalized cross product of the raw inputs, while Y is only normalized, so
            // the frame is orthonormal only when the given X and Y are perpendicular; for X =
            // (1,0,0) and Y = (0,1,0), Z is (0,0,1).
            DirectionZ = xDirection.CrossProduct(yDirection).NormalizedVector();
        }
        /// <summary>
        /// Создает новую систему координат по заданному окружности и точки
        /// </summary>
        /// <param name="pnt">Точка</param>
        /// <param name="extC">Окружность</param>
        /// <returns></returns>
        public CoordinateSystem FrameOnCircle(Point3D pnt, BaseCircleCurve extC)
        {
            // Carries this frame around the circle's axis to pnt: a helper frame at pnt takes the
            // tangent as X and the unit radial direction from the center as Y, with the tangent
            // taken as circle normal × radial.
            Direction d = (pnt - extC.Center).NormalizedVector();
            BaseDirection bd = extC.Normal;
            // The tangent is not normalized here; the constructor below normalizes it.
            Direction d1 = bd.CrossProduct(d);

            CoordinateSystem cs = new CoordinateSystem(pnt, d1, d, PlaneSize);
            cs.RebuildPlanesAndAxes();

            // The same tangent/radial construction at this frame's Origin gives the reference
            // frame in which the current axes are measured.
            Direction d2 = (Origin - extC.Center).NormalizedVector();
            Direction d3 = bd.CrossProduct(d2).NormalizedVector();

            CoordinateSystem anotcs = new CoordinateSystem(Origin, d3, d2, PlaneSize);
            anotcs.RebuildPlanesAndAxes();

            // Expressing X and Y in the helper frame at Origin and rebuilding them from the same
            // components in the helper frame at pnt keeps their angles to the tangent, radial and
            // normal directions while moving them along the circle.
            Direction xc = anotcs.ToLocalDirection(DirectionX);
            Direction yc = anotcs.ToLocalDirection(DirectionY);

            Direction dfinalX = cs.ToGlobalDirection(xc);
            Direction dfinalY = cs.ToGlobalDirection(yc);

            // The result's Z is recomputed by the constructor from the mapped X and Y.
            CoordinateSystem resCS = new CoordinateSystem(pnt, dfinalX, dfinalY, PlaneSize);
            resCS.RebuildPlanesAndAxes();
            return resCS;
        }
        /// <summary>
        /// Возвращает новую ЛСК по направлению и точке
        /// </summary>
        /// <param name="d">Направление оси Ох</param>
        /// <param name="p">Начало</param>
        /// <returns></returns>
        public CoordinateSystem FrameAlongDirection(Direction d, Point3D p)
        {
            // Starts from an empty frame and then copies this frame's plane factor, replacing the
            // parameterless constructor's 1e-3.
            CoordinateSystem resultCS = new CoordinateSystem();
            resultCS.PlaneSize = PlaneSize;
            // Tolerance for each component of X × d; when all three components are within it, d
            // counts as parallel to X.
            double accurance = 0.0000000001;
            Direction crs = DirectionX.CrossProduct(d);
            if (!(Math.Abs(crs.X) <= accurance && Math.Abs(crs.Y) <= accurance && Math.Abs(crs.Z) <= accurance))
            {
                // crs is perpendicular to both X and d, so the first plane holds the current X at
                // Origin and the second holds d at p, and both share crs as their second in-plane
                // direction.
                Geometry2.SketchPlane firstPln = new Geometry2.SketchPlane(new Plane(Origin, DirectionX, crs));
                Geometry2.SketchPlane secondPln = new Geometry2.SketchPlane(new Plane(p, d, crs));

                firstPln.ScaleFactor = PlaneSize;
                secondPln.ScaleFactor = PlaneSize;
                // The tips of Y and Z relative to Origin are turned into 2D coordinates of the
                // first plane and then placed at the same 2D coordinates in the second plane; both
                // planes use the same ScaleFactor, so those coordinates map back at the same
                // scale.
                TFlex.Drawing.Point p12d = firstPln.ToPoint2D(new Point3D(Origin + DirectionY));
                TFlex.Drawing.Point p13d = firstPln.ToPoint2D(new Point3D(Origin + DirectionZ));

                Point3D point3DX = secondPln.ToPoint3D(p12d);
                Point3D point3DY = secondPln.ToPoint3D(p13d);

                resultCS.Origin = p;
                // d becomes the new X as given, without normalization, while the new Y and Z are
                // offsets from p, normalized.
                resultCS.DirectionX = d;
                resultCS.DirectionY = (point3DX - p).NormalizedVector();
                resultCS.DirectionZ = (point3DY - p).NormalizedVector();
            }
            else
            {
                // When d is parallel to X within the tolerance the axes are copied unchanged and
                // only the origin moves to p; a d pointing opposite to X also lands here, so X
                // keeps its current sense.
                resultCS.DirectionX = DirectionX;
                resultCS.DirectionY = DirectionY;
                resultCS.DirectionZ = DirectionZ;
                resultCS.Origin = p;
            }

            // The result is rebuilt on both branches, so its planes and axes are ready for local
            // conversions.
            resultCS?.RebuildPlanesAndAxes();
            return resultCS;
        }
        /// <summary>
        /// Поворачивает LCS вокруг оси Ох
        /// </summary>
        /// <param name="angle">Угол, градусы</param>
        public void RotateAroundX(double angle)
        {
            // Builds a rotation about the current X; Y and Z are multiplied as row vectors by that
            // matrix, X stays as is, and the frame is rebuilt so planes and axes follow the turned
            // axes.
            global::Core.AxisRotationMatrix rotation = new global::Core.AxisRotationMatrix((Geometry2.Vector)DirectionX, angle);
            DirectionY = (Direction)((Geometry2.Vector)DirectionY * (Geometry2.Matrix)rotation);
            DirectionZ = (Direction)((Geometry2.Vector)DirectionZ * (Geometry2.Matrix)rotation);
            RebuildPlanesAndAxes();
        }

        /// <summary>
        /// Поворачивает LCS вокруг оси Оу
        /// </summary>
        /// <param name="angle">Угол, градусы</param>
        public void RotateAroundY(double angle)
        {
            // Same scheme about Y: X and Z are turned by one matrix built from the current Y, then
            // the frame is rebuilt.
            global::Core.AxisRotationMatrix rotation = new global::Core.AxisRotationMatrix((Geometry2.Vector)DirectionY, angle);
            DirectionX = (Direction)((Geometry2.Vector)DirectionX * (Geometry2.Matrix)rotation);
            DirectionZ = (Direction)((Geometry2.Vector)DirectionZ * (Geometry2.Matrix)rotation);
            RebuildPlanesAndAxes();
        }
        /// <summary>
        /// Поворачивает LCS вокруг оси Оz
        /// </summary>
        /// <param name="angle">Угол, градусы</param>
        public void RotateAroundZ(double angle)
        {
            global::Core.AxisRotationMatrix rotation = new global::Core.AxisRotationMatrix((Geometry2.Vector)DirectionZ, angle);
            // Both axes use the matrix built before either changes, so updating Y before X gives
            // the same result as the reverse order.
            DirectionY = (Direction)((Geometry2.Vector)DirectionY * (Geometry2.Matrix)rotation);
            DirectionX = (Direction)((Geometry2.Vector)DirectionX * (Geometry2.Matrix)rotation);
            RebuildPlanesAndAxes();
        }
        /// <summary>
        /// Находит угол от Ох до направления по осям Ох и Оу
        /// </summary>
        /// <param name="d">Направление</param>
        /// <returns>Угол</returns>
        public double AngleAroundX(Direction d)
        {
            // Projecting Origin + d onto the X and Y axes and dotting each offset with its axis
            // direction gives the signed X and Y components of d, which pick the quadrant below.
            Axis xAxis = new Axis(Origin, DirectionX.NormalizedVector());
            Axis yAxis = new Axis(Origin, DirectionY.NormalizedVector());
            Point3D point = Origin + d;
            Point3D pointX = xAxis.PointProjection(point);
            Point3D pointY = yAxis.PointProjection(point);
            double scalarX = VectorMath.Dot(pointX - Origin, DirectionX);
            double scalarY = VectorMath.Dot(pointY - Origin, DirectionY);
            double length = Origin.Distance(pointX);
            double length1 = Origin.Distance(pointY);

            // The base angle from VectorMath.AngleBetween is folded into 0–90. The signs of the X and Y
            // components pick the quadrant, so the result covers 0–360.
            double angle = VectorMath.AngleBetween(d, DirectionX);
            // For example, with components (-1, 1) the base angle is 45 and the result is 180 - 45 = 135.
            if (scalarX < 0 && scalarY >= 0)
            {
                return 180 - angle;
            }

            // Both components negative gives the third quadrant; for components (-1, -1) the
            // result is 180 + 45 = 225.
            if (scalarX < 0 && scalarY < 0)
            {
                return 180 + angle;
            }

            // Negative Y with non-negative X gives the fourth quadrant; for (1, -1) the result is
            // 360 - 45 = 315.
            if (scalarY < 0 && scalarX >= 0)
            {
                return 360 - angle;
            }

            // First quadrant, which also covers d along +X and a zero Y component with positive X.
            return angle;
        }
        /// <summary>
        /// Находит угол от Ох до направления по осям Ох и Оz
        /// </summary>
        /// <param name="d">Направление</param>
        /// <returns>Угол</returns>
        public double AngleAroundY(Direction d)
        {
            // Same quadrant scheme as AngleAroundX, measured in the X–Z plane with Z in the role
            // of Y, so negative Z with non-negative X gives 360 minus the base angle.
            Axis xa = new Axis(Origin, DirectionX.NormalizedVector());
            Axis za = new Axis(Origin, DirectionZ.NormalizedVector());
            Point3D p = Origin + d;
            Point3D px = xa.PointProjection(p);
            Point3D pz = za.PointProjection(p);
            double sX = VectorMath.Dot(px - Origin, DirectionX);
            double sZ = VectorMath.Dot(pz - Origin, DirectionZ);

            // The base angle is taken between the whole d and X, so a Y component of d also enters
            // it.
            double angle = VectorMath.AngleBetween(d, DirectionX);
            if (sX < 0 && sZ >= 0)
            {
                return 180 - angle;
            }

            if (sX < 0 && sZ < 0)
            {
                return 180 + angle;
            }

            if (sZ < 0 && sX >= 0)
            {
                return 360 - angle;
            }

            return angle;
        }
        /// <summary>
        /// Находит угол от Оz до проекции направления на плоскость YOZ
        /// </summary>
        /// <param name="d">Направление</param>
        /// <returns>Угол</returns>
        public double AngleAroundZ(Direction d)
        {
            // Measures from Z toward Y in the Y–Z plane: d is projected onto the Z and Y axes, and
            // the base angle is taken between Z and the vector rebuilt from those two signed
            // projections, so an X component of d is dropped.
            Axis za = new Axis(Origin, DirectionZ.NormalizedVector());
            Axis ya = new Axis(Origin, DirectionY.NormalizedVector());
            Point3D p = Origin + d;
            Point3D pz = za.PointProjection(p);
            Point3D py = ya.PointProjection(p);
            double sZ = VectorMath.Dot(pz - Origin, DirectionZ);
            double sY = VectorMath.Dot(py - Origin, DirectionY);
            double l = Origin.Distance(pz);
            double l1 = Origin.Distance(py);
            // Components within 0.001 are snapped to zero so near-axis directions take a stable
            // branch; for example sY = 0.0004 becomes 0 and is treated as non-negative.
            if (Math.Abs(sZ) < 0.001)
            {
                sZ = 0;
            }

            if (Math.Abs(sY) < 0.001)
            {
                sY = 0;
            }

            // The projection distances are unsigned, so each takes the sign of its component
            // before the in-plane vector is rebuilt.
            if (sZ < 0)
            {
                l *= -1;
            }

            if (sY < 0)
            {
                l1 *= -1;
            }

            // Origin is added and then subtracted again, leaving za.Direction * l + ya.Direction *
            // l1 as the vector compared with Z.
            double angle = VectorMath.AngleBetween(Origin + za.Direction * l + ya.Direction * l1 - Origin, DirectionZ);
            // Quadrants follow the same pattern as AngleAroundX, with Z as the first axis and Y as
            // the second.
            if (sZ < 0 && sY >= 0)
            {
                return 180 - angle;
            }

            if (sZ < 0 && sY < 0)
            {
                return 180 + angle;
            }

            if (sY < 0 && sZ >= 0)
            {
                return 360 - angle;
            }

            return angle;
        }
        /// <summary>
        /// Заполняет точки ЛСК вспомогательными узлами в начале и на осях Ох и Оу
        /// </summary>
        /// <param name="s">Точки ЛСК</param>
        /// <param name="p">Точка 3D</param>
        /// <returns></returns>
        public PointsLCS CreatePointsLcs(PointsLCS s, Point3D p = null)
        {
            // The nodes go into the document of the given PointsLCS, which is filled in and
            // returned as the same instance.
            Document d = s.Document;
            // Without a point, the frame's own Origin becomes the origin node.
            if (p == null)
            {
                p = Origin;
            }

            CoordinateNode3D cn = new CoordinateNode3D(d);
            // Model coordinates are divided by the document's unit-to-meter factor to get document
            // values; if that factor is 0.001, a coordinate of 0.05 becomes 50.
            cn.X = new Parameter(p.X / UnitScale.GetUnitToMeter(d));
            cn.Y = new Parameter(p.Y / UnitScale.GetUnitToMeter(d));
            cn.Z = new Parameter(p.Z / UnitScale.GetUnitToMeter(d));
            CoordinateNode3D cn1 = new CoordinateNode3D(d);
            // Each axis node sits at p plus the stored direction vector, so its distance from the
            // origin node equals that direction's length, one model unit when the direction is
            // normalized.
            cn1.X = new Parameter((p.X + DirectionX.X) / UnitScale.GetUnitToMeter(d));
            cn1.Y = new Parameter((p.Y + DirectionX.Y) / UnitScale.GetUnitToMeter(d));
            cn1.Z = new Parameter((p.Z + DirectionX.Z) / UnitScale.GetUnitToMeter(d));
            CoordinateNode3D cn2 = new CoordinateNode3D(d);
            cn2.X = new Parameter((p.X + DirectionY.X) / UnitScale.GetUnitToMeter(d));
            cn2.Y = new Parameter((p.Y + DirectionY.Y) / UnitScale.GetUnitToMeter(d));
            cn2.Z = new Parameter((p.Z + DirectionY.Z) / UnitScale.GetUnitToMeter(d));
            // Each node is regenerated before it is marked auxiliary and before its Geometry.Point
            // is stored in the result.
            cn.Regenerate(false);
            cn.Auxiliary = true;
            cn1.Regenerate(false);
            cn1.Auxiliary = true;
            cn2.Regenerate(false);
            cn2.Auxiliary = true;
            s.PointToOrigin = cn.Geometry.Point;
            s.PointToAxisX = cn1.Geometry.Point;
            s.PointToAxisY = cn2.Geometry.Point;
            return s;
        }
        /// <summary>
        /// Создает в документе точки ЛСК вспомогательными узлами в начале и на осях Ох и Оу
        /// </summary>
        /// <param name="d">Документ</param>
        /// <param name="p"></param>
        /// <param name="isAux"></param>
        /// <returns></returns>
        public PointsLCS CreatePointsInDocument(Document d, Point3D p = null, bool isAux = true)
        {
            // Same node layout as CreatePointsLcs, with the unit factor read once, the auxiliary
            // flag chosen by the caller, and a new PointsLCS returned instead of filling one in.
            double element = UnitScale.GetUnitToMeter(d);
            if (p == null)
            {
                p = Origin;
            }

            CoordinateNode3D cn = new CoordinateNode3D(d);
            cn.X = new Parameter(p.X / element);
            cn.Y = new Parameter(p.Y / element);
            cn.Z = new Parameter(p.Z / element);
            CoordinateNode3D cn1 = new CoordinateNode3D(d);
            cn1.X = new Parameter((p.X + DirectionX.X) / element);
            cn1.Y = new Parameter((p.Y + DirectionX.Y) / element);
            cn1.Z = new Parameter((p.Z + DirectionX.Z) / element);
            CoordinateNode3D cn2 = new CoordinateNode3D(d);
            cn2.X = new Parameter((p.X + DirectionY.X) / element);
            cn2.Y = new Parameter((p.Y + DirectionY.Y) / element);
            cn2.Z = new Parameter((p.Z + DirectionY.Z) / element);
            cn.Regenerate(false);
            cn.Auxiliary = isAux;
            cn1.Regenerate(false);
            cn1.Auxiliary = isAux;
            cn2.Regenerate(false);
            cn2.Auxiliary = isAux;

            return new PointsLCS(d){PointToOrigin = cn.Geometry.Point, PointToAxisX = cn1.Geometry.Point, PointToAxisY = cn2.Geometry.Point};
        }
        /// <summary>
        /// Создает точки ЛСК от заданной 3D точки
        /// </summary>
        /// <param name="d">Докумен</param>
        /// <param name="p">3D точка</param>
        /// <param name="isAux"></param>
        /// <returns></returns>
        public PointsLCS CreatePointsFromModelPoint(Document d, ModelPoint3D p, bool isAux = true)
        {
            // A null model point returns null before anything is created in the document.
            if (p == null)
            {
                return null;
            }

            // The given model point itself becomes the origin entry, so only two nodes are
            // created, at p plus X and at p plus Y, divided by the unit factor.
            PointsLCS s = new PointsLCS(d);
            CoordinateNode3D cn = new CoordinateNode3D(d);
            cn.X = new Parameter((p.X + DirectionX.X) / UnitScale.GetUnitToMeter(d));
            cn.Y = new Parameter((p.Y + DirectionX.Y) / UnitScale.GetUnitToMeter(d));
            cn.Z = new Parameter((p.Z + DirectionX.Z) / UnitScale.GetUnitToMeter(d));
            CoordinateNode3D cn1 = new CoordinateNode3D(d);
            cn1.X = new Parameter((p.X + DirectionY.X) / UnitScale.GetUnitToMeter(d));
            cn1.Y = new Parameter((p.Y + DirectionY.Y) / UnitScale.GetUnitToMeter(d));
            cn1.Z = new Parameter((p.Z + DirectionY.Z) / UnitScale.GetUnitToMeter(d));
            cn.Regenerate(false);
            cn.Auxiliary = isAux;
            cn1.Regenerate(false);
            cn1.Auxiliary = isAux;
            s.PointToOrigin = p;
            s.PointToAxisX = cn.Geometry.Point;
            s.PointToAxisY = cn1.Geometry.Point;
            return s;
        }
        /// <summary>
        /// Пересоздает плоскости и оси ЛСК
        /// </summary>
        public void RebuildPlanesAndAxes()
        {
            // Each plane is built from Origin and two directions in the order shown, so yxPlane
            // and xyPlane use the same pair swapped; the planes get the current planeSize as
            // ScaleFactor, and the axes use the normalized directions.
            zxPlane = new Geometry2.SketchPlane(new Plane(Origin, DirectionZ, DirectionX));
            yxPlane = new Geometry2.SketchPlane(new Plane(Origin, DirectionY, DirectionX));
            xyPlane = new Geometry2.SketchPlane(new Plane(Origin, DirectionX, DirectionY));
            zxPlane.ScaleFactor = planeSize;
            yxPlane.ScaleFactor = planeSize;
            xyPlane.ScaleFactor = planeSize;
            axisX = new Axis(Origin, DirectionX.NormalizedVector());
            axisY = new Axis(Origin, DirectionY.NormalizedVector());
            axisZ = new Axis(Origin, DirectionZ.NormalizedVector());
        }
        /// <summary>
        /// Визуализация вектров осей LCS
        /// </summary>
        /// <param name="dAxisLength">длина оси схемы</param>
        /// <param name="fAxisThickness">Толщина оси</param>
        /// <param name="fAxisThicknessTip">Толщина наконечника оси</param>
        public Decoration[] CreateAxisDecorations(double dAxisLength = 100, float fAxisThickness = 2, float fAxisThicknessTip = 3)
        {
            // One arrow per axis from Origin, red for X, green for Y and blue for Z, each with the
            // given length and thicknesses, gathered in X, Y, Z order.
            List<Decoration> dec = new List<Decoration>();
            dec.AddRange(GeometryHelpers.CreateArrowDecorations(DirectionX, Origin, dAxisLength, Color.Red, fAxisThickness, fAxisThicknessTip));
            dec.AddRange(GeometryHelpers.CreateArrowDecorations(DirectionY, Origin, dAxisLength, Color.Green, fAxisThickness, fAxisThicknessTip));
            dec.AddRange(GeometryHelpers.CreateArrowDecorations(DirectionZ, Origin, dAxisLength, Color.Blue, fAxisThickness, fAxisThicknessTip));
            return dec.ToArray();
        }
        /// <summary>
        /// Поворачивает координаты из глобальной в локальную ЛСК
        /// </summary>
        /// <param name="bPoint"></param>
        /// <returns></returns>
        public BasePoint3D ToLocalPoint(BasePoint3D bPoint)
        {
            // Each coordinate is the distance from Origin to the point's projection on a cached
            // axis, signed by the dot product of that axis with the normalized offset from Origin;
            // with Origin (1,0,0), global axes and point (0,2,0), the X projection is (0,0,0) at
            // distance 1 with a negative dot, giving (-1, 2, 0).
            Point3D x = axisX.PointProjection(bPoint);
            Point3D y = axisY.PointProjection(bPoint);
            Point3D z = axisZ.PointProjection(bPoint);
            double lenght = Origin.Distance(x);
            double lenght1 = Origin.Distance(y);
            double lenght2 = Origin.Distance(z);
            Direction vectorToNewNodeGlobal = (bPoint - Origin).NormalizedVector();
            double scalarx = DirectionX * vectorToNewNodeGlobal;
            double scalary = DirectionY * vectorToNewNodeGlobal;
            double scalarz = DirectionZ * vectorToNewNodeGlobal;
            if (scalarx < 0)
            {
                lenght *= -1;
            }

            if (scalary < 0)
            {
                lenght1 *= -1;
            }

            if (scalarz < 0)
            {
                lenght2 *= -1;
            }

            return new Point3D(lenght, lenght1, lenght2);
        }
        /// <summary>
        /// Поворачивает LCS из глобальной в локальную ЛСК
        /// </summary>
        /// <param name="lcs">LCS</param>
        /// <returns></returns>
        public CoordinateSystem ToLocalFrame(CoordinateSystem lcs)
        {
            BasePoint3D origin = ToLocalPoint(lcs.Origin);
            Direction xDir = ToLocalDirection(lcs.DirectionX);
            Direction yDir = ToLocalDirection(lcs.DirectionY);
            // The result gets the default 1e-3 plane factor rather than this frame's, and its Z
            // comes from the cross product of the mapped X and Y.
            CoordinateSystem result = new CoordinateSystem(new Point3D(origin), xDir, yDir);
            result.RebuildPlanesAndAxes();
            return result;
        }
        /// <summary>
        /// Поворачивает направление векторов из глобальной в локальную ЛСК
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        public Direction ToLocalDirection(BaseDirection dir)
        {
            // Same signed-projection scheme as ToLocalPoint, applied to the tip of dir placed at
            // Origin with signs taken from dot products with dir itself; for an orthonormal frame
            // this gives the components of dir along X, Y and Z.
            Point3D point = Origin + dir;
            Point3D x = axisX.PointProjection(point);
            Point3D y = axisY.PointProjection(point);
            Point3D z = axisZ.PointProjection(point);
            double length = Origin.Distance(x);
            double length1 = Origin.Distance(y);
            double length2 = Origin.Distance(z);
            double scalarx = DirectionX * dir;
            double scalary = DirectionY * dir;
            double scalarz = DirectionZ * dir;
            if (scalarx < 0)
            {
                length *= -1;
            }

            if (scalary < 0)
            {
                length1 *= -1;
            }

            if (scalarz < 0)
            {
                length2 *= -1;
            }

            return new Direction(length, length1, length2);
        }
        /// <summary>
        /// Поворачивает LCS из внутренней в глобальную ЛСК
        /// </summary>
        /// <param name="lcs">LCS</param>
        /// <returns></returns>
        public CoordinateSystem ToGlobalFrame(CoordinateSystem lcs)
        {
            BasePoint3D origin = ToGlobalPoint(lcs.Origin);
            Direction xdir = ToGlobalDirection(lcs.DirectionX);
            Direction ydir = ToGlobalDirection(lcs.DirectionY);
            // As in ToLocalFrame, the result uses the default 1e-3 plane factor, and its Z is
            // recomputed from the mapped X and Y.
            CoordinateSystem result = new CoordinateSystem(new Point3D(origin), xdir, ydir);
            result.RebuildPlanesAndAxes();
            return result;
        }
        /// <summary>
        /// Поворачивает координаты из локальной в глобальную ЛСК
        /// </summary>
        /// <param name="p">Точка</param>
        /// <returns></returns>
        public BasePoint3D ToGlobalPoint(BasePoint3D p)
        {
            // Treats the local coordinates as a vector, turns it into a global direction and adds
            // Origin; it reads only properties, so it works before a rebuild.
            Point3D to = Origin + ToGlobalDirection(new Direction(p.X, p.Y, p.Z));
            return new Point3D(to.X, to.Y, to.Z);
        }
        /// <summary>
        /// Поворачивает направление векторов из локальной в глобальную ЛСК
        /// </summary>
        /// <param name="d">Вектор</param>
        /// <returns></returns>
        public Direction ToGlobalDirection(BaseDirection d)
        {
            // Linear combination of the stored axes weighted by the local components; for local
            // (0, 2, 0) the result is 2 × DirectionY, and no cached axis is needed.
            return DirectionX * d.X + DirectionY * d.Y + DirectionZ * d.Z;
        }
    }
}
