/*
 * Supplies the root material nodes that a tree model is built from.
 */
using System.Collections.Generic;

namespace WELBETOR.RalreRio.Core
{
    internal interface INodeSource
    {
        IEnumerable<MaterialGraphNode> GetNodes();
    }
}
