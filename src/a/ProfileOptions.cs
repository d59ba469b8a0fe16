namespace a
{
    /// <summary>
    /// How a profile's section points are taken (049's bends ask for the
    /// section's outline, with or without hidden contours, at a tolerance).
    /// </summary>
    public class ProfileOptions
    {
        private bool includeHidden;
        private double tolerance = 0.01;

        /// <summary>The default options.</summary>
        public static ProfileOptions G() => new ProfileOptions();

        /// <summary>The options for a section's dimensions: its outline only.</summary>
        public static ProfileOptions Dimension() => new ProfileOptions();

        public void SetIncludeHidden(bool hidden) => includeHidden = hidden;

        public void SetTolerance(double value) => tolerance = value;

    }
}
