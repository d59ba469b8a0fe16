using App.Text.Railings;

namespace App.Naming
{
    /// <summary>
    /// The names the railing code calls PageState's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ...
    /// </summary>
    public static class PageStateNames
    {
        public static string A(this PageState x) => x.GetDisplayName();
        public static string a(this PageState x) => x.GetSuffixText();
        public static void a(this PageState x, string p0) => x.SetSuffixText(p0);
        public static void B(this PageState x) => x.ClearSuffix();
    }
}
