/*
 * Extension helpers that connect the XML model's Vector3D and MetalExportTo3D types to the host's
 * 3D geometry. They cover tolerance comparison, distance, direction, conversion to a Point3D or a
 * coordinate node, and an emptiness test for an export root. The methods share no state and need
 * no call order. Each one that takes a Vector3D reads its X, Y and Z directly, so a null point
 * throws NullReferenceException.
 */
namespace MetalImport {
    using System;
    using TFlex.Model.Model3D.Geometry;
    using WELBETOR.RalreRio.Plugins.Import.TmfFiles;
    using Document = TFlex.Model.Document;
    using Point3D = TFlex.Model.Model3D.Geometry.Point3D;
    using Vector3D = WELBETOR.RalreRio.Plugins.Import.TmfFiles.Vector3D;

    public static class MetalExtensions
    {
        /// <summary>
        /// Compares axis by axis with an inclusive bound, so the tolerance region is a cube, not a
        /// sphere: with precision 0.1, (0,0,0) and (0.1,0.1,0.1) count as near although their
        /// distance is about 0.17.
        /// </summary>
        public static bool IsNear(this Vector3D point1, Vector3D point2, double precision = 1e-11)
        {
            var isNear = false;

            if (Math.Abs(point1.X - point2.X) <= precision && Math.Abs(point1.Y - point2.Y) <= precision && Math.Abs(point1.Z - point2.Z) <= precision)
            {
                isNear = true;
            }

            return isNear;
        }

        /// <summary>
        /// When isInMeters is true, every coordinate is divided by 1000, so X = 2500 becomes 2.5.
        /// Otherwise k stays 1 and the coordinates pass through unchanged.
        /// </summary>
        public static Point3D ToPoint3D(this Vector3D point, bool isInMeters = false)
        {
            var k = 1;
            if (isInMeters)
            {
                k = 1000;
            }
            return new Point3D(point.X / k, point.Y / k, point.Z / k);
        }

        /// <summary>
        /// Copies the coordinates without any scaling, unlike ToPoint3D, creates the node in
        /// document3d, and calls Regenerate before setting Auxiliary.
        /// </summary>
        public static TFlex.Model.Model3D.CoordinateNode3D ToCoordinateNode(this Vector3D point, Document document3d, bool isAuxiliary = false)
        {
            var node = new TFlex.Model.Model3D.CoordinateNode3D(document3d) { X = point.X, Y = point.Y, Z = point.Z };
            node.Regenerate(false);
            node.Auxiliary = isAuxiliary;
            return node;
        }

        /// <summary>
        /// True only when all four arrays are null. THeader is not checked, and a present but
        /// zero-length array still makes the result false.
        /// </summary>
        public static bool IsEmpty(this MetalExportTo3D self)
        {
            var isEmptyTmf = false;
            if (self.Area == null && self.AreaMaterials == null && self.MetalRodElement == null && self.MetalRods == null)
            {
                isEmptyTmf = true;
            }
            return isEmptyTmf;
        }

        /// <summary>
        /// Находит расстояние между двумя точками в 3-х мерном пространстве
        /// </summary>
        public static double Distance(this Vector3D point1, Vector3D point2)
        {
            // Euclidean distance: for (0,0,0) and (3,4,0) the result is 5.
            return Math.Sqrt(Math.Pow(point1.X - point2.X, 2) + Math.Pow(point1.Y - point2.Y, 2) +
                                  Math.Pow(point1.Z - point2.Z, 2));
        }

        /// <summary>
        /// Возвращает направление от первой точки ко второй
        /// </summary>
        public static Direction ToDirection(this Vector3D point1, Vector3D point2)
        {
            // The vector is point2 minus point1 and keeps its length: going from (1,1,1) to
            // (4,5,1) passes (3,4,0) to Direction.
            return new Direction(point2.X - point1.X, point2.Y - point1.Y, point2.Z - point1.Z);
        }
    }
}
