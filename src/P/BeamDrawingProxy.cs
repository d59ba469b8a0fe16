using System.Collections.Generic;
using TFlex.Drawing;

namespace P
{
    /// <summary>What a cut sheet's bar drawing shows: the bar length, its (length, width) sizes, the cuts (position, angle in degrees) and the pieces laid on it, and where its label goes.</summary>
    public class BeamDrawingProxy
    {
        public double Length { get; set; }

        public bool ShowLabel { get; set; }

        public int LabelSize { get; set; }

        public Rectangle LabelRectangle { get; set; }

        public List<(double, double)> CutAngles { get; set; } = new List<(double, double)>();

        public List<(double, double)> Dimensions { get; set; } = new List<(double, double)>();

        public List<CutData> Cuts { get; set; } = new List<CutData>();
    }
}
