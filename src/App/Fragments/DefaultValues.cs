namespace App.Fragments
{
    /// <summary>
    /// Hidden default texts of the profile parts (FragmentBase.DefaultName reads b); the accessor returns its own name.
    /// </summary>
    internal static class DefaultValues
    {
        public static string b() => nameof(b);
    }
}
