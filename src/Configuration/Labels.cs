namespace Configuration
{
    /// <summary>
    /// The configuration window's and its rows' captions, hidden strings:
    /// each returns its own name.
    /// </summary>
    internal static class Labels
    {
        /// <summary>
        /// Each caption returns its own identifier through nameof, so renaming a method changes the
        /// text the window receives.
        /// </summary>
        public static string BoreHoleUndefined() => nameof(BoreHoleUndefined);
        public static string Diameter() => nameof(Diameter);
        public static string DiameterBolt() => nameof(DiameterBolt);
        public static string DiameterCollar() => nameof(DiameterCollar);
        public static string DiameterNut() => nameof(DiameterNut);
        public static string HoleDiameter() => nameof(HoleDiameter);
        /// <summary>
        /// InchThickness and MetricThickness are separate captions and have no shared key.
        /// </summary>
        public static string InchThickness() => nameof(InchThickness);
        public static string KitBolt() => nameof(KitBolt);
        public static string KitNut() => nameof(KitNut);
        public static string MetricThickness() => nameof(MetricThickness);
        public static string NoDetails() => nameof(NoDetails);
        public static string StudNut() => nameof(StudNut);
        public static string StudWasher() => nameof(StudWasher);
    }
}
