using a;

namespace ParameterDialogs
{
    /// <summary>
    /// The railing editors' name of a numeric field's test before a stored value is shown in it: a() = whether the field
    /// takes input (shown and enabled), as the readable DimensionEditor tests its fields by IsActive(); B(value) its
    /// lower bound.
    /// </summary>
    internal static class BindableElementNames
    {
        public static bool a(this BindableElement element) => element.IsActive();

        /// <summary>The field's lower bound (024's wrapper sets only a minimum): the posts' mode panel gives its four lengths 1E-05.</summary>
        public static void B(this BindableElement element, double minimum) => element.SetMinimum(minimum);

        /// <summary>The infill dialog's step on a field's focus lost: what was typed applied (as ParameterEditor2's G()).</summary>
        public static void SwitchDirection(this BindableElement element) => element.Commit();
    }
}
