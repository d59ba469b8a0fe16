using TFlex.Model.Model3D;

namespace e
{
    /// <summary>The map that places an object from one coordinate system onto another (a transformation group's step).</summary>
    public static class LcsMapBuilder
    {
        public static System.Tuple<LCS, LCS> A(LCS from, LCS to) => System.Tuple.Create(from, to);
    }
}
