using TFlex.Model;

namespace BoltVariables
{
    /// <summary>
    /// The variables of one slotted hole of a bolt array: diameter A(), axis distance B(),
    /// opening b(), offsets D() (x) and d() (y), the linear hole shape C() and the circular
    /// hole kind c().
    /// </summary>
    public class LongholeVars
    {
        private readonly Parameter diameter = new Parameter(0d);

        private readonly Parameter axisDistance = new Parameter(0d);

        private readonly Parameter opening = new Parameter(0d);

        private readonly Parameter offsetX = new Parameter(0d);

        private readonly Parameter offsetY = new Parameter(0d);

        private BoltLayouts.HoleShape linearHoleType;

        private BoltOptions.CircularHoleKind circularHoleType;

        public Parameter A() => this.diameter;

        public Parameter B() => this.axisDistance;

        public Parameter b() => this.opening;

        public Parameter D() => this.offsetX;

        public Parameter d() => this.offsetY;

        public BoltLayouts.HoleShape C() => this.linearHoleType;

        public BoltOptions.CircularHoleKind c() => this.circularHoleType;

        public void A(BoltLayouts.HoleShape value)
        {
            this.linearHoleType = value;
        }

        public void A(BoltOptions.CircularHoleKind value)
        {
            this.circularHoleType = value;
        }
    }
}
