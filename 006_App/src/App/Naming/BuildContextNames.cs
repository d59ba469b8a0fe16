using System.Xml.Serialization;

namespace App.Naming
{
    /// <summary>
    /// The names the railing code calls BuildContext's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ...
    /// </summary>
    public static class BuildContextNames
    {
        public static bool A(this BuildContext x) => x.IsEnabled;
        public static void A(this BuildContext x, bool value) => x.IsEnabled = value;
        public static bool a(this BuildContext x) => x.IsVisible;
        public static void a(this BuildContext x, bool value) => x.IsVisible = value;
    }
}
