using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace FaceDecoration
{
    /// <summary>The coordinate system a profile stands in, as the ribbon handler reads it: its origin, where the item is marked.</summary>
    internal class ProfileCoordinateSystem
    {
        private readonly LCS lcs;

        public ProfileCoordinateSystem(LCS lcs)
        {
            this.lcs = lcs;
        }

        public BasePoint3D GetMatrix() => lcs?.Geometry.Origin;
    }
}
