// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Measure
{
    /// <summary>One value the host measures on objects (a length, an area ...): its name and its number when it has one.</summary>
    public class MeasureResult
    {
        public string Name { get; }

        public double? RealValue { get; }
    }
}
