// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Structure
{
    /// <summary>The kind of a link between structure elements, known by its system name.</summary>
    public class LinkDescriptor
    {
        public string SystemName { get; }
    }
}
