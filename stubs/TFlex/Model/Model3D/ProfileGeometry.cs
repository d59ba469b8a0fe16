// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    public class ProfileGeometry
    {
        public ProfileGeometry(BaseSurface surface, BaseBox sheetBox, ModelContour sheetContour, ModelContour wireContour)
        {
            Surface = surface;
            SheetBox = sheetBox;
            SheetContour = sheetContour;
            WireContour = wireContour;
        }

        public BaseSurface Surface { get; }

        public BaseBox SheetBox { get; }

        public ModelContour SheetContour { get; }

        public ModelContour WireContour { get; }
    }
}
