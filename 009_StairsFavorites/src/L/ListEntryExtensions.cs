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
        public static ProfileShape A(this StairPlatformSettings p) => p.Shape;

        public static Tier a(this StairPlatformSettings p) => p.Insert;

        public static bool B(this StairPlatformSettings p) => p.IsMirrored;

        public static Side b(this StairPlatformSettings p) => p.RotationDirection;

        public static Parameter C(this StairPlatformSettings p) => p.Length;

        public static Parameter c(this StairPlatformSettings p) => p.Width;

        public static Parameter D(this StairPlatformSettings p) => p.Depth;

        public static string d(this StairPlatformSettings p) => p.Material;
    }
}
