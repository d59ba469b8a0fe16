using TFlex.Model;

namespace BoltVariables
{
    /// <summary>
    /// The hole of a slotted-hole array (in the slotted-hole panel): its kind H(),
    /// the straight slot's angle F(), the slot length along the arc f(), the hole diameter e() and the slot length E().
    /// </summary>
    public class LongholeSettings
    {
        private BoltEnums.HoleKind kind;
        private readonly Parameter angle = new Parameter(0d);
        private readonly Parameter arcLength = new Parameter(0d);
        private readonly Parameter diameter = new Parameter(18d);
        private readonly Parameter length = new Parameter(0d);

        public BoltEnums.HoleKind H() => this.kind;

        public Parameter F() => this.angle;

        public Parameter f() => this.arcLength;

        public Parameter e() => this.diameter;

        public Parameter E() => this.length;
    }
}
