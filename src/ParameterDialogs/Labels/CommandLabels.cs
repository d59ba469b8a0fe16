namespace ParameterDialogs.Labels
{
    /// <summary>Hidden texts of the bolt commands' names; each accessor returns its own name.</summary>
    public static class CommandLabels
    {
        public static string s() => nameof(s);
    }
}
