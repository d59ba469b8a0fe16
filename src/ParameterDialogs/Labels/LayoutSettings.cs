namespace ParameterDialogs.Labels
{
    /// <summary>Hidden names of the bolt-layout drawings; each accessor returns its own name.</summary>
    public static class LayoutSettings
    {
        public static string By() => nameof(By);
    }
}
