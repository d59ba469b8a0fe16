using TFlex.Model;

namespace App.Extrusion
{
    /// <summary>A hole of a fastener set as the program makes it (IHoleLayoutSpec's implementation): the values set on it.</summary>
    public class HoleSpec : IHoleLayoutSpec
    {
        public HoleSpec(string holeType, double diameter, double angle, double formDiameter, double depth)
        {
            HoleType = holeType;
            Diameter = diameter;
            Angle = angle;
            FormDiameter = formDiameter;
            Depth = depth;
        }

        public string HoleType { get; }

        public double Diameter { get; }

        public double Angle { get; }

        public double FormDiameter { get; }

        public double Depth { get; }

        public string GetHoleType() => HoleType;

        public Parameter GetDiameter() => Diameter;

        public Parameter GetAngle() => Angle;

        public Parameter GetFormDiameter() => FormDiameter;

        public Parameter GetDepth() => Depth;
    }
}
