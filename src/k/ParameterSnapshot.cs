namespace k
{
    /// <summary>What the grating preset's preview shows: the page of its scheme and the values it is given.</summary>
    public class ParameterSnapshot
    {
        public ParameterSnapshot(string page, NamedValue[] values)
        {
            Page = page;
            Values = values;
        }

        public string Page { get; }

        public NamedValue[] Values { get; }
    }
}
