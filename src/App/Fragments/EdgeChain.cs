using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D.Geometry;

namespace App.Fragments
{
    /// <summary>A bend sweep's path given as raw edges, each with the point it was sampled at near its middle (or none).</summary>
    public class EdgeChain : PathSource
    {
        public class Entry
        {
            public Entry(BaseEdge edge, BasePoint3D point)
            {
                Edge = edge;
                Point = point;
            }

            public BaseEdge Edge { get; }

            public BasePoint3D Point { get; }
        }

        private readonly List<Entry> entries = new List<Entry>();

        public void Add(Entry entry) => entries.Add(entry);

        public override List<BaseEdge> GetEdges() => entries.Select(entry => entry.Edge).ToList();
    }
}
