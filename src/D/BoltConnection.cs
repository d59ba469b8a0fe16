using System.Collections.Generic;
using Model;

namespace D
{
    /// <summary>
    /// A shear plate of the catalogue (053's ShearPlate: its bolt count and height, as RodConnectionPanel reads them).
    /// </summary>
    public class BoltConnection : BoltSpecification
    {
        private readonly ShearPlate plate;

        public BoltConnection(ShearPlate plate)
            : base(plate)
        {
            this.plate = plate;
        }

        public string StrengthClass => plate.StrengthClass;

        public string BoltDiameter => plate.BoltDiameter;

        public int BoltsCount => plate.BoltsCount;

        public double Height => plate.Height;

        public IEnumerable<double> Widths => plate.Widths;

        public IEnumerable<double> W => Widths;
    }
}
