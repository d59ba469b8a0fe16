using System.Collections.Generic;
using System.Linq;
using C;
using TFlex.Model.Model3D.Geometry;

namespace App.Geometry.Contracts
{
    /// <summary>
    /// Points with their directions, ordered by their parameters on an axis (MateBuilder
    /// orders trim candidates along a circular member with them).
    /// </summary>
    internal class PointsAlongAxis
    {
        private readonly List<KeyValuePair<BasePoint3D, BaseDirection>> items;

        public PointsAlongAxis(Axis2 axis, IEnumerable<KeyValuePair<BasePoint3D, BaseDirection>> points)
        {
            items = points.OrderBy(point => axis.ParameterAt(point.Key)).ToList();
        }

        public IEnumerable<KeyValuePair<BasePoint3D, BaseDirection>> GetItems() => items;
    }
}
