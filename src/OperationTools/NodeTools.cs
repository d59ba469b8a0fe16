using System.Collections.Generic;

namespace OperationTools
{
    /// <summary>Removes a node by its id from the bolted connection's nodes.</summary>
    public static class NodeTools
    {
        public static void Remove(List<Sessions.ObjectLink> nodes, ulong nodeId) => nodes.RemoveAll(node => node.ObjectId == nodeId);
    }
}
