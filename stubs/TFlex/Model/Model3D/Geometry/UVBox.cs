// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A range of surface parameters: U from the first to the third value, V from the second to the fourth.</summary>
    public class UVBox
    {
        private readonly double uMin;

        private readonly double vMin;

        private readonly double uMax;

        private readonly double vMax;

        public UVBox(double uMin, double vMin, double uMax, double vMax)
        {
            this.uMin = uMin;
            this.vMin = vMin;
            this.uMax = uMax;
            this.vMax = vMax;
        }
    }
}
