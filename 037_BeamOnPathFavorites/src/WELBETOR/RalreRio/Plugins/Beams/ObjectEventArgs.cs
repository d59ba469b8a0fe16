namespace WELBETOR.RalreRio.Plugins.Beams
{
    /// <summary>
    /// One parameter of a profile as the trim table shows it (written for the build from its callers): its name, its
    /// alias (a parameter without one gets no row) and the trim it starts with.
    /// </summary>
    public class ObjectEventArgs
    {
        public string Name { get; set; }

        public string Alias { get; set; } = string.Empty;

        public SelectionMode DefaultTrimmingParam { get; set; }
    }
}
