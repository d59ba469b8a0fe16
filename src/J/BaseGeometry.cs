namespace J
{
    /// <summary>
    /// What the export and the cut-stock optimisation know of a profile part: its section (Section, r()), its sizes
    /// (i()), its end cuts (J()) and its material grade.
    /// </summary>
    public class BaseGeometry
    {
        public SectionInfo Section { get; set; } = new SectionInfo();

        public SectionDimensions Dimensions { get; set; } = new SectionDimensions();

        public EndCuts Cuts { get; set; } = new EndCuts();

        public string Material { get; set; }

        public SectionInfo r() => Section;

        public SectionDimensions i() => Dimensions;

        public EndCuts J() => Cuts;
    }
}
