using System.Collections.Generic;
using Model;

namespace D
{
    /// <summary>
    /// A shear plate (bolted gusset) of the catalogue (053's ShearPlate).
    /// </summary>
    public class ConnectionRecord : BoltSpecification
    {
        private readonly ShearPlate plate;

        public ConnectionRecord(ShearPlate plate)
            : base(plate)
        {
            this.plate = plate;
        }

        public static implicit operator ConnectionRecord(ShearPlate plate) => plate == null ? null : new ConnectionRecord(plate);

        public string StrengthClass => plate.StrengthClass;

        public string BoltDiameter => plate.BoltDiameter;

        public int BoltsCount => plate.BoltsCount;

        public double Height => plate.Height;

        public IEnumerable<double> Widths => plate.Widths;
    }
}
