using System.Collections.Generic;

namespace Sessions
{
    /// <summary>
    /// Removes a stored node from a node list, by its object id.
    /// </summary>
    public static class RecordIndex
    {
        public static void RemoveNode(List<ObjectLink> nodes, ulong objectId)
        {
            nodes.RemoveAll(node => node.A() == objectId);
        }
    }
}
