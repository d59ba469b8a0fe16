using a;

namespace ParameterDialogs
{
    /// <summary>
    /// The railing editors' name of a numeric field's test before a stored value is shown in it: a() = whether the field
    /// takes input (shown and enabled), as the readable DimensionEditor tests its fields by IsActive().
    /// </summary>
    internal static class BindableElementNames
    {
        public static bool a(this BindableElement element) => element.IsActive();
    }
}
