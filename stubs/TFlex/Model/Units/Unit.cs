// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Units
{
    /// <summary>A unit of measure, with its size in metres.</summary>
    public class Unit
    {
        public Unit(string name, double scale)
        {
            Name = name;
            Scale = scale;
        }

        public string Name { get; }

        public double Scale { get; }
    }
}
