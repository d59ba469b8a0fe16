namespace a
{
    public static class LabelScale
    {
        /// <summary>
        /// The scale labels are measured at: their own size.
        /// </summary>
        public static double Get() => 1.0;
    }
}
