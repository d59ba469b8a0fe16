using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace App.Fragments
{
    /// <summary>
    /// The path a bend sweep runs along (BendLineBuilder.CreateEdgeSource gives an EdgeSource for a path with segments,
    /// else an EdgeChain of the raw edges): its edges in order.
    /// </summary>
    public abstract class PathSource
    {
        public abstract List<BaseEdge> GetEdges();
    }
}
