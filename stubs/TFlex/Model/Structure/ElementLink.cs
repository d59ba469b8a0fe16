// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Structure
{
    /// <summary>A link of a structure element to another object, of the kind its descriptor names.</summary>
    public class ElementLink
    {
        public LinkDescriptor LinkDescriptor { get; }

        public object LinkedObject { get; }
    }
}
