using J;
using TFlex.Model.Model3D.Geometry;

namespace f
{
    /// <summary>
    /// A pick on a vertex of a fragment.
    /// </summary>
    public class VertexPickResult : PickResult
    {
        public VertexPickResult(FragmentDescriptor descriptor) : base(descriptor.Fragment, null)
        {
        }
    }
}
