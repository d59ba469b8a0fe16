using App.Naming;
using System.Xml.Serialization;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls ValueSnapshot's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ...
    /// </summary>
    public static class ValueSnapshotNames
    {
        public static int A(this ValueSnapshot x) => x.GetLevel();
        public static int B(this ValueSnapshot x) => x.GetRank();
        public static void a(this ValueSnapshot x, int p0) => x.SetRank(p0);
        public static int C(this ValueSnapshot x) => x.GetScore();
        public static void B(this ValueSnapshot x, int p0) => x.SetScore(p0);
    }
}
