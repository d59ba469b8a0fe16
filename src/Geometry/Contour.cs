using System.Collections;
using System.Collections.Generic;

namespace Geometry
{
    /// <summary>
    /// A flat contour made of closed loops: it lists its outer
    /// loops, each of which holds the loops inside it.
    /// </summary>
    public class Contour : IEnumerable<ContourItem>
    {
        private readonly List<ContourItem> items;

        public Contour(IEnumerable<ContourItem> items)
        {
            this.items = new List<ContourItem>(items);
        }

        /// <summary>The outer loops, those lying inside no other loop.</summary>
        public IEnumerable<ContourItem> GetItems()
        {
            return items;
        }

        public IEnumerable<ContourItem> GetChildren() => GetItems();

        public IEnumerable<ContourItem> B() => GetItems();

        public IEnumerator<ContourItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
