namespace A
{
    /// <summary>
    /// A table row as the preset panels switch it: C()/b() show and hide it, c()/D() enable
    /// and disable it (as the panels pair them), SetReadOnly locks it.
    /// </summary>
    public static class FormRowExtensions
    {
        public static void C(this IFormRow row) => row.Show();

        public static void b(this IFormRow row) => row.Hide();

        public static void c(this IFormRow row) => row.Enable();

        public static void D(this IFormRow row) => row.Disable();

        public static void SetReadOnly(this IFormRow row) => row.Disable();
    }
}
