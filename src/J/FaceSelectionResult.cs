using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace J
{
    /// <summary>
    /// A pick result on a face of an operation.
    /// </summary>
    public class FaceSelectionResult : OperationPickResult
    {
        public FaceSelectionResult(Fragment3D fragment, BasePoint3D point) : base(fragment, point)
        {
        }
    }
}
