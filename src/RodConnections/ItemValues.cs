namespace RodConnections
{
    /// <summary>Captions of the run modes (hidden strings: each accessor returns its own name).</summary>
    public static class ItemValues
    {
        public static string GetStartText() => nameof(GetStartText);

        public static string GetStopText() => nameof(GetStopText);

        // The pictures of the toggle's two states and of the two sides (hidden resources:
        // blank placeholder images).
        public static System.Drawing.Bitmap B() => new System.Drawing.Bitmap(32, 32);

        public static System.Drawing.Bitmap b() => new System.Drawing.Bitmap(32, 32);

        public static System.Drawing.Bitmap C() => new System.Drawing.Bitmap(32, 32);

        public static System.Drawing.Bitmap c() => new System.Drawing.Bitmap(32, 32);
    }
}
