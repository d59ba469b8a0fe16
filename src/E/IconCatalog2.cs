/*
 * Seventeen accessors, each a one-line method whose body is nameof of itself, so the returned text
 * is the method's own name, fixed when the code is compiled; renaming a method changes the string
 * its callers get.
 */
namespace E
{
    /// <summary>
    /// Hidden strings of the beam panels (icon keys and menu texts); each accessor returns its own name.
    /// </summary>
    public static class IconCatalog2
    {
        public static string Gq() => nameof(Gq);

        /// <summary>
        /// Returns the same text as ProductKeys.aZ, so a caller cannot tell the two apart by value.
        /// </summary>
        public static string aZ() => nameof(aZ);

        public static string hb() => nameof(hb);

        public static string mT() => nameof(mT);

        public static string ka() => nameof(ka);

        public static string Gr() => nameof(Gr);

        public static string cx() => nameof(cx);

        public static string an() => nameof(an);

        public static string aO() => nameof(aO);

        public static string gk() => nameof(gk);

        public static string He() => nameof(He);

        public static string hY() => nameof(hY);

        public static string Nb() => nameof(Nb);

        public static string Gl() => nameof(Gl);

        public static string be() => nameof(be);

        public static string Hq() => nameof(Hq);

        public static string ib() => nameof(ib);
    }
}
