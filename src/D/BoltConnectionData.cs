using System;
using Model;

namespace D
{
    /// <summary>
    /// A connection plate of the catalogue (053's ConnectionPlate: its angle length, bolt rows and spacing, as BoltConnectionPage reads them).
    /// </summary>
    public class BoltConnectionData : BoltSpecification
    {
        private readonly ConnectionPlate plate;

        public BoltConnectionData(ConnectionPlate plate)
            : base(plate)
        {
            this.plate = plate;
        }

        public string StrengthClass => plate.StrengthClass;

        public string BoltDiameter => plate.BoltDiameter;

        public int VerticalBoltCount => plate.VerticalBoltCount;

        public int HorizontalBoltCount => plate.HorizontalBoltCount;

        public double DistanceBetweenBolts => plate.DistanceBetweenBolts;

        public double AngleLength => plate.AngleLength;

        public double GaugeDistance => plate.GaugeDistance;

        /// <summary>The gauge under the bolted page's name (u: the bolt line's distance from the angle's back).</summary>
        public double U => GaugeDistance;

        public Guid? AngleMetalRodGuid => plate.AngleMetalRodGuid;
    }
}
