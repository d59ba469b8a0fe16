using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace i
{
    /// <summary>
    /// A coordinate system taken for an operation: GetOrigin() is the origin of the
    /// system.
    /// </summary>
    public class LcsPlacement
    {
        public LcsPlacement(Operation operation, LCS lcs)
        {
            Operation = operation;
            Lcs = lcs;
        }

        public Operation Operation { get; }

        public LCS Lcs { get; }

        public BasePoint3D GetOrigin() => Lcs?.Geometry.Origin;
    }
}
