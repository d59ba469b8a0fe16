using System.Collections.Generic;

namespace b
{
    /// <summary>
    /// One cutting pattern: how many bars are cut alike (Quantity), the bar length, what is left of each bar (Waste),
    /// the cuts along the bar and the pieces laid on it. CutStockOptimizer reads and rounds them in short forms.
    /// </summary>
    public class CutResult
    {
        public uint Quantity { get; set; }

        public double Length { get; set; }

        public double Waste { get; set; }

        public List<CutAngle> Angles { get; } = new List<CutAngle>();

        public List<CutPosition> Positions { get; } = new List<CutPosition>();

        public List<CutAngle> CutAngles() => Angles;

        public List<CutPosition> CutPositions() => Positions;

        public uint A() => Quantity;

        public double a() => Length;

        public void A(double length) => Length = length;

        public double B() => Waste;

        public IEnumerable<CutAngle> b() => Angles;

        public IEnumerable<CutPosition> C() => Positions;
    }
}
