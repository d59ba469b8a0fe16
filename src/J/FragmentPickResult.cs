using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace J
{
    /// <summary>
    /// A pick result.
    /// </summary>
    public class FragmentPickResult : PickResult
    {
        /// <summary>
        /// Adds no state; fragment and point pass unchanged to PickResult.
        /// </summary>
        public FragmentPickResult(Fragment3D fragment, BasePoint3D point) : base(fragment, point)
        {
        }
    }
}
