/*
 * Wraps one Tier node, which is set only by the constructor.
 */
using App.BeamSpacing;

namespace Measurement
{
    public class NodeHolder
    {
        public Tier Node { get; private set; }

        public NodeHolder(Tier node)
        {
            Node = node;
        }
    }
}
