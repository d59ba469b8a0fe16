// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    public class ProfileGeometry
    {
        public ProfileGeometry(BaseSurface surface, BaseBox sheetBox, ModelBodies sheetContour, ModelContour wireContour)
        {
            Surface = surface;
            SheetBox = sheetBox;
            SheetContour = sheetContour;
            WireContour = wireContour;
        }

        public BaseSurface Surface { get; }

        public BaseBox SheetBox { get; }

        public ModelBodies SheetContour { get; }

        public ModelContour WireContour { get; }
    
        /// <summary>The sheet contour with its inner contours.</summary>
        public ModelContour LaminarContour { get; set; }

        /// <summary>The normal of a flat profile: its plane surface's normal; null when the surface is not a plane.</summary>
        public Direction PlaneDirection => (Surface as BasePlaneSurface)?.Plane.Normal.NormalizedVector();
    }
}
