namespace AnchorPlate
{
    /// <summary>What the form's help panel shows: the page of the tab in use and the plate's values it explains.</summary>
    public class HostContent
    {
        public HostContent(string pageKey, HostValue[] values)
        {
            PageKey = pageKey;
            Values = values;
        }

        public string PageKey { get; }

        public HostValue[] Values { get; }
    }
}
