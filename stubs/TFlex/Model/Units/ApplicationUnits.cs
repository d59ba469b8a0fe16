// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Units
{
    /// <summary>The units known to the application.</summary>
    public class ApplicationUnits
    {
        public CommonUnits CommonUnits { get; } = new CommonUnits();
    }
}
