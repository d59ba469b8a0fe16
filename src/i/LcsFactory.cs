using TFlex.Model.Model3D;

namespace i
{
    /// <summary>
    /// Places a coordinate system on an operation (its one caller reads the point of the placed system with GetOrigin()).
    /// </summary>
    public static class LcsFactory
    {
        public static LcsPlacement Create(Operation operation, LCS lcs)
        {
            return new LcsPlacement(operation, lcs);
        }
    }
}
