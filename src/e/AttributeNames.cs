namespace e
{
    /// <summary>
    /// The names and values of the attributes the builder gives connection parts; hidden names, each returns its own name.
    /// </summary>
    public static class AttributeNames
    {
        public static string BHC => nameof(BHC);

        public static string BHD => nameof(BHD);

        public static string BHE => nameof(BHE);

        public static string BHc => nameof(BHc);

        public static string BHd => nameof(BHd);
    }
}
