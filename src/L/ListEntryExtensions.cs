using App.Utilities;
using Stairs.Favorites;
using TFlex.Model;

namespace L
{
    /// <summary>
    /// A platform of 009's stairs model (ListEntry: 057's StairPlatformSettings) under the letters 009's panels call:
    /// its values in the order it declares them (A Shape, a Insert, B IsMirrored, b
    /// RotationDirection, C Length, c Width, D Depth, d Material).
    /// </summary>
    internal static class ListEntryExtensions
    {
        public static bool B(this StairPlatformSettings p) => p.IsMirrored;

    }
}
