// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    public class ProfileGeometry
    {
        public ProfileGeometry(ModelSurface surface, BoundingBox sheetBox, ModelContour sheetContour, ModelContour wireContour)
        {
            Surface = surface;
            SheetBox = sheetBox;
            SheetContour = sheetContour;
            WireContour = wireContour;
        }

        public ModelSurface Surface { get; }

        public BoundingBox SheetBox { get; }

        public ModelContour SheetContour { get; }

        public ModelContour WireContour { get; }
    }
}
