using a;

namespace App.Controls
{
    /// <summary>
    /// Display name of a profile kind: each kind gives its own
    /// name, so names stay distinct and a name finds its kind again.
    /// </summary>
    public static class KindFormatter
    {
        public static string GetDisplayName(ElementKind kind) => kind.ToString();
    }
}
