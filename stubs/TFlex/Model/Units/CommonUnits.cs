// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Units
{
    /// <summary>The usual units.</summary>
    public class CommonUnits
    {
        public Unit Milimeter { get; } = new Unit("mm", 0.001);
    }
}
