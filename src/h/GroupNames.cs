namespace h
{
    /// <summary>
    /// Hidden names of the rod connections' model groups and a catalogue message; each returns its
    /// own name.
    /// </summary>
    public static class GroupNames
    {
        public static string aMB => nameof(aMB);

        public static string alt => nameof(alt);
    }
}
