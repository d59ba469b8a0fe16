using Model;

namespace D
{
    /// <summary>
    /// A rod profile of the DSTV table read under its table's short names: 053's MetalRodProfile,
    /// whose JSON keys are these names (Bp flange width, Hp profile height, Tp flange thickness,
    /// U1/U2 hole gauges, E1-E4 edge distances, W1-W3 widths).
    /// </summary>
    public class BoltSource : ConnectionEntity
    {
        private readonly MetalRodProfile profile;

        public BoltSource(MetalRodProfile profile)
            : base(profile)
        {
            this.profile = profile;
        }

        public string Type => profile.Type;

        public string BoltDiameter => profile.BoltDiameter;

        public double Bp => profile.FlangeWidth;

        public double Hp => profile.ProfileHeight;

        public double Tp => profile.FlangeThickness;

        public double U1 => profile.FirstHoleGauge;

        public double U2 => profile.SecondHoleGauge;

        public double E1 => profile.FirstEdgeDistance;

        public double E2 => profile.SecondEdgeDistance;

        public double E3 => profile.ThirdEdgeDistance;

        public double E4 => profile.FourthEdgeDistance;

        public double W1 => profile.FirstWidth;

        public double W2 => profile.SecondWidth;

        public double W3 => profile.ThirdWidth;
    }
}
