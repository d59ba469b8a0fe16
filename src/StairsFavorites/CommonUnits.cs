using TFlex.Model.Units;

namespace StairsFavorites
{
    /// <summary>
    /// The host's common units, as the stair panels name them: read through Application.Units, as the host has them.
    /// </summary>
    internal static class CommonUnits
    {
        public static Unit Milimeter => TFlex.Application.Units.CommonUnits.Milimeter;
    }
}
