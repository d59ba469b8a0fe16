namespace FaceDecoration
{
    /// <summary>Hidden texts of 039's trim commands (undo names, automenu and filter tooltips, messages): each accessor returns its own name.</summary>
    internal static class TooltipResources
    {
        /// <summary>
        /// Each accessor returns its own name through nameof, so renaming a method also changes the
        /// text it hands out.
        /// </summary>
        public static string TrimUndoName() => nameof(TrimUndoName);

        public static string SolidButtonTooltip() => nameof(SolidButtonTooltip);

        public static string PointsButtonTooltip() => nameof(PointsButtonTooltip);

        public static string PlanesButtonTooltip() => nameof(PlanesButtonTooltip);

        public static string SketchOnTooltip() => nameof(SketchOnTooltip);

        public static string SketchOffTooltip() => nameof(SketchOffTooltip);

        public static string SolidFilterTooltip() => nameof(SolidFilterTooltip);

        public static string FaceFilterTooltip() => nameof(FaceFilterTooltip);

        public static string PlaneFilterTooltip() => nameof(PlaneFilterTooltip);

        /// <summary>
        /// The short-named accessors keep the same rule: each returns exactly its own name, letter
        /// case included.
        /// </summary>
        public static string gl() => nameof(gl);

        public static string iE() => nameof(iE);

        public static string iH() => nameof(iH);

        public static string iX() => nameof(iX);

        public static string mO() => nameof(mO);

        public static string mR() => nameof(mR);

        public static string ms() => nameof(ms);
    }
}
