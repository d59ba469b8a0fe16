using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace J
{
    /// <summary>
    /// A pick result.
    /// </summary>
    public class OperationPickResult : PickResult
    {
        /// <summary>
        /// No members of its own; only its type sets it apart.
        /// </summary>
        public OperationPickResult(Fragment3D fragment, BasePoint3D point) : base(fragment, point)
        {
        }
    }
}
