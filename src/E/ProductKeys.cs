/*
 * Twenty-one accessors whose bodies are nameof of themselves: every call returns the same
 * compile-time constant, the method's own name, and no state is read or kept, so the order of
 * calls does not matter.
 */
namespace E
{
    /// <summary>
    /// Hidden key texts of 057's stairs (product name, spiral stairs' part keys), read by ResourceKeys and
    /// SpiralStairsKeys: each accessor returns its own name.
    /// </summary>
    internal static class ProductKeys
    {
        public static string ProductName() => nameof(ProductName);
        public static string Bi() => nameof(Bi);
        /// <summary>
        /// z and Z return texts that differ only in letter case, as do ac and aC, ad and aD, az and
        /// aZ, and aa and aA; a case-insensitive comparison treats each pair as one key.
        /// </summary>
        public static string z() => nameof(z);
        public static string ac() => nameof(ac);
        public static string aB() => nameof(aB);
        public static string aC() => nameof(aC);
        public static string BJ() => nameof(BJ);
        public static string aA() => nameof(aA);
        public static string ad() => nameof(ad);
        /// <summary>
        /// Equal to FailureMessages.aF's text, as aZ below equals IconCatalog2.aZ and aW equals
        /// Resources2.aW.
        /// </summary>
        public static string aF() => nameof(aF);
        public static string az() => nameof(az);
        public static string Z() => nameof(Z);
        public static string aW() => nameof(aW);
        public static string aD() => nameof(aD);
        public static string aZ() => nameof(aZ);
        public static string aa() => nameof(aa);
        public static string BS() => nameof(BS);
        public static string HandrailKey() => nameof(HandrailKey);
        public static string HandrailKeyAlt() => nameof(HandrailKeyAlt);
        public static string LibraryPrefix() => nameof(LibraryPrefix);
        public static string PlatformKey() => nameof(PlatformKey);
    }
}
