// Stand-in of the CAD host's API (see README).
using System.Collections;
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    /// <summary>An ordered list of geometric things (points of a path).</summary>
    public class GeometricArray : IEnumerable
    {
        private readonly List<object> items = new List<object>();

        public int Length => items.Count;

        public object this[int index] => items[index];

        public void Add(TFlex.Model.Model3D.Geometry.Geometry item) => items.Add(item);

        public void DeleteAll() => items.Clear();

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }
}
