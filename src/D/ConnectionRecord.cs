using System;
using Model;

namespace D
{
    /// <summary>
    /// An angle connection of the catalogue (053's AngleConnection: its angle profile, bolt rows, length and leg heights, as AngleConnectionPresenter reads them).
    /// </summary>
    public class ConnectionRecord : BoltSpecification
    {
        private readonly AngleConnection angle;

        public ConnectionRecord(AngleConnection angle)
            : base(angle)
        {
            this.angle = angle;
        }

        public string StrengthClass => angle.StrengthClass;

        public string BoltDiameter => angle.BoltDiameter;

        public int VerticalBoltCount => angle.VerticalBoltCount;

        public int HorizontalBoltCount => angle.HorizontalBoltCount;

        public double AngleLength => angle.AngleLength;

        public double UpperLegHeight => angle.UpperLegHeight;

        public double LowerLegHeight => angle.LowerLegHeight;

        public Guid? AngleMetalRodGuid => angle.AngleMetalRodGuid;

        public double H1 => UpperLegHeight;

        public double H2 => LowerLegHeight;
    }
}
