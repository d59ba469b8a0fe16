using a;

namespace App.Controls
{
    /// <summary>
    /// Display name of a profile kind. The names' text is not in the code, so each kind gives its own
    /// name: names stay distinct and a name finds its kind again.
    /// </summary>
    public static class KindFormatter
    {
        public static string A(ElementKind kind) => kind.ToString();
    }
}
