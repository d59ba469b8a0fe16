using System;
using Model;

namespace D
{
    /// <summary>
    /// A connection plate of the catalogue (053's ConnectionPlate).
    /// </summary>
    public class BoltConnection : BoltSpecification
    {
        private readonly ConnectionPlate plate;

        public BoltConnection(ConnectionPlate plate)
            : base(plate)
        {
            this.plate = plate;
        }

        public static implicit operator BoltConnection(ConnectionPlate plate) => plate == null ? null : new BoltConnection(plate);

        public string StrengthClass => plate.StrengthClass;

        public string BoltDiameter => plate.BoltDiameter;

        public int VerticalBoltCount => plate.VerticalBoltCount;

        public int HorizontalBoltCount => plate.HorizontalBoltCount;

        public double DistanceBetweenBolts => plate.DistanceBetweenBolts;

        public double AngleLength => plate.AngleLength;

        public double GaugeDistance => plate.GaugeDistance;

        public Guid? AngleMetalRodGuid => plate.AngleMetalRodGuid;
    }
}
