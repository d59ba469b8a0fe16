using J;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace j
{
    /// <summary>
    /// A pick on one of the plug-in's fragment operations: it hands out the picked fragment.
    /// </summary>
    public class FragmentOperationPickResult : PickResult
    {
        public FragmentOperationPickResult(Fragment3D fragment, BasePoint3D point) : base(fragment, point)
        {
        }

        /// <summary>The picked fragment.</summary>
        public object GetFragment() => Fragment;
    }
}
