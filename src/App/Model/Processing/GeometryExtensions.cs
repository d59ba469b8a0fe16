using System;
using System.Collections.Generic;
using Localization2;
using TFlex.Model.Model3D.Geometry;

namespace App.Model.Processing
{
    /// <summary>
    /// Расширения для класса TFlex.Model.Model3D.Geometry:
    ///  - Point3D, BaseDirection.
    /// </summary>
    public static class GeometryExtensions
    {
        /// <summary>
        /// Метод расширяющий свойтсва Point3D относительно позиции BaseDirection
        /// </summary>
        /// <param name="points">Collections of Point3D</param>
        /// <param name="BaseDirection">BaseDirection</param>
        /// <param name="offset">offset</param>
        /// <returns>Collections Point3D</returns>
        public static List<Point3D> Offset(this List<Point3D> points, BaseDirection BaseDirection, double offset)
        {
            List<Point3D> result = new List<Point3D>();
            // The direction vector is normalized, so the points move by exactly offset units; for
            // example, offset 5 along a unit X direction moves (1,2,3) to (6,2,3). New points are
            // returned and the input list is not changed.
            points.ForEach(p => result.Add(p + BaseDirection.NormalizedVector() * offset));
            return result;
        }

        /// <summary>
        /// Метод расширяющий свойтсва Generic IEnumerable
        /// </summary>
        /// <param name="source">Collections </param>
        /// <returns>Равны ли все элементы первому</returns>
        public static bool AllEqual<T>(this IEnumerable<T> source)
        {
            // A null source throws, while an empty sequence or one with a single element returns
            // true.
            if (source == null) throw new ArgumentNullException(ResourceStrings.SourceArgumentName());
            // Everything is compared with the first element through Equals. If the first element
            // is null, no comparison is made and the result is true whatever follows.
            using (IEnumerator<T> e = source.GetEnumerator()) { T first = default(T); if (e.MoveNext()) first = e.Current; while (e.MoveNext()) { if (first != null) { if (!first.Equals(e.Current)) return false; } } }
            return true;
        }

    }
}
