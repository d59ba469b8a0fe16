using App.Text.Railings;

namespace App.Naming
{
    /// <summary>
    /// The names the railing code calls PreviewState's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ...
    /// </summary>
    public static class PreviewStateNames
    {
        public static string A(this PreviewState x) => x.GetFileName();
        public static string a(this PreviewState x) => x.GetFileSuffix();
        public static void a(this PreviewState x, string p0) => x.SetFileSuffix(p0);
        public static void B(this PreviewState x) => x.ClearFileSuffix();
    }
}
