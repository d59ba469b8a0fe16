namespace J
{
    /// <summary>
    /// The section of a profile part: its standard, designation and name, and its catalogue profile. CutStockOptimizer reads them in short
    /// forms (K standard, c designation, d name), as CutContextFactory reads the long ones, so that the stock rows the
    /// dialog keys by standard and designation are found again for each group.
    /// </summary>
    public class SectionInfo
    {
        public string Standard { get; set; }

        public string Designation { get; set; }

        public string Name { get; set; }

        /// <summary>The catalogue profile of the section (its sizes); null when the catalogue holds none.</summary>
        public Status.SteelSection Profile { get; set; }

        public string K() => Standard;

        public string c() => Designation;

        public string d() => Name;
    }
}
