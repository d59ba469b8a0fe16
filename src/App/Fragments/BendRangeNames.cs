using System.Collections.Generic;
using System.Xml.Serialization;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls BendRange's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ...
    /// </summary>
    public static class BendRangeNames
    {
        public static bool A(this BendRange x) => x.GetEnabled();
        public static List<int> a(this BendRange x) => x.GetIds();
        public static void B(this BendRange x) => x.Reset();
    }
}
