using J;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Selection
{
    public partial class OperationPickFilter
    {
        /// <summary>
        /// The selection of a nested fragment at the picked point.
        /// </summary>
        private OperationSelectionResult A(Fragment3D fragment, Point3D point)
        {
            return fragment == null ? null : new OperationSelectionResult(fragment, point);
        }
    }
}
