// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    /// <summary>The host's material calculation of a finished part (see MaterialCalculation).</summary>
    public class MaterialOperationTreeForGood : MaterialCalculation
    {
        public MaterialOperationTreeForGood(LCS coordinateSystem) : base(coordinateSystem)
        {
        }
    }
}
