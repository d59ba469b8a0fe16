using System;
using Model;

namespace D
{
    /// <summary>
    /// An angle connection of the catalogue (053's AngleConnection).
    /// </summary>
    public class BoltConnectionData : BoltSpecification
    {
        private readonly AngleConnection angle;

        public BoltConnectionData(AngleConnection angle)
            : base(angle)
        {
            this.angle = angle;
        }

        public static implicit operator BoltConnectionData(AngleConnection angle) => angle == null ? null : new BoltConnectionData(angle);

        public string StrengthClass => angle.StrengthClass;

        public string BoltDiameter => angle.BoltDiameter;

        public int VerticalBoltCount => angle.VerticalBoltCount;

        public int HorizontalBoltCount => angle.HorizontalBoltCount;

        public double DistanceBetweenBolts => angle.DistanceBetweenBolts;

        public double AngleLength => angle.AngleLength;

        public double UpperLegHeight => angle.UpperLegHeight;

        public double LowerLegHeight => angle.LowerLegHeight;

        public Guid? AngleMetalRodGuid => angle.AngleMetalRodGuid;
    }
}
