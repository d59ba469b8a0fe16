using TFlex.Model;

namespace App.Extrusion
{
    /// <summary>One hole of a fastener set: its type and sizes (049's hole pattern sizes its hole tools and main part by it).</summary>
    public interface IHoleLayoutSpec
    {
        string GetHoleType();

        Parameter GetDiameter();

        Parameter GetAngle();

        Parameter GetFormDiameter();

        Parameter GetDepth();
    }
}
