namespace WELBETOR.RalreRio.Plugins.Beams
{
    /// <summary>
    /// One parameter of a profile as the trim table shows it: its id, its name,
    /// its alias (a parameter without one gets no row) and the trim it starts with. A() and GetId() are the id, B() the
    /// name, b() the alias, C() and Mode the trim.
    /// </summary>
    public class ObjectEventArgs
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Alias { get; set; } = string.Empty;

        public SelectionMode DefaultTrimmingParam { get; set; }

        public SelectionMode Mode => DefaultTrimmingParam;

        public int A() => Id;

        public int GetId() => Id;

        public string B() => Name;

        public string b() => Alias ?? string.Empty;

        public SelectionMode C() => DefaultTrimmingParam;
    }
}
