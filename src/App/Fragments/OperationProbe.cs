/*
 * Answers point queries against every body in an operation's solid geometry. IntersectCurve
 * gathers the intersection points from all faces of all bodies. FindExtremePoint takes each body's
 * extreme point and chooses among them by comparing along the X, then Y, then Z direction. A null
 * operation or null geometry gives an empty array or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using App.Model.Processing;

namespace App.Fragments
{
    [Obfuscation(Exclude = false)]
    public class OperationProbe : IPointSolver
    {
        private Operation operation;
        public OperationProbe(Operation operation)
        {
            this.operation = operation;
        }

        public Point3D[] IntersectCurve(BaseCurve curve, BaseInterval inteval)
        {
            List<Point3D> list = new List<Point3D>();
            if (operation != null && operation.Geometry != null)
            {
                // The solid is cast to ModelBodies so that its bodies can be enumerated.
                foreach (BaseBody item in (ModelBodies)operation.Geometry.Solid)
                {
                    foreach (BaseFace face in item.Faces)
                    {
                        // The points from all faces are simply appended in body and face order,
                        // with no removal of duplicates where faces meet.
                        IntersectCurveSurfaceData data = face.Surface.IntersectCurve(curve, inteval, false, null);
                        if ((data != null) && (data.Length > 0))
                        {
                            for (uint i = 0; i < data.Length; i++)
                            {
                                list.Add(new Point3D(data[i].Coord));
                            }
                        }
                    }
                }
            }
            return list.ToArray();
        }

        public Point3D FindExtremePoint(BaseDirection directionX, BaseDirection directionY, BaseDirection directionZ)
        {
            Point3D extreme = null;
            if (operation != null && operation.Geometry != null)
            {
                List<BasePoint3D> points = new List<BasePoint3D>();
                foreach (BaseBody item in (ModelBodies)operation.Geometry.Solid)
                {
                    Point3D point = item.FindExtreme(directionX, directionY, directionZ);
                    // This check also drops null results, so bodies without an extreme point do
                    // not take part.
                    if (point is BasePoint3D)
                    {
                        points.Add(point);
                    }
                }

                if (points.Count > 1)
                {
                    // Sorts in ascending order by the ParameterAt values on an axis through the
                    // origin along directionX. Ties are broken along directionY, then along
                    // directionZ. If ParameterAt gives 2 for a and 5 for b, b sorts last and is
                    // the one returned.
                    points.Sort(delegate (BasePoint3D a, BasePoint3D b)
                    {
                        int compareResult = 0;
                        // A new axis is built for each comparison, so directionX must be non-null
                        // whenever two or more points are found.
                        C.Axis2 directionSorterX = new C.Axis2(new Point3D(0, 0, 0), directionX);
                        compareResult = directionSorterX.ParameterAt(a).CompareTo(directionSorterX.ParameterAt(b));
                        if (compareResult == 0)
                        {
                            C.Axis2 directionSorterY = new C.Axis2(new Point3D(0, 0, 0), directionY);
                            compareResult = directionSorterY.ParameterAt(a).CompareTo(directionSorterY.ParameterAt(b));
                            if (compareResult == 0)
                            {
                                C.Axis2 directionSorterZ = new C.Axis2(new Point3D(0, 0, 0), directionZ);
                                compareResult = directionSorterZ.ParameterAt(a).CompareTo(directionSorterZ.ParameterAt(b));
                            }

                        }
                        return compareResult;
                    });
                }

                // With a single point no sort happens; in every case the last element is copied
                // into a new Point3D.
                if (points.Count > 0)
                {
                    extreme = new Point3D(points[points.Count - 1]);
                }
            }
            return extreme;
        }

    }
}
