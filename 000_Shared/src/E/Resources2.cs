namespace E
{
    /// <summary>
    /// Hidden interface texts shared by the parts (the table is not in the repo and is not decoded): each accessor
    /// returns its own name.
    /// </summary>
    public static class Resources2
    {
        public static string GO() => nameof(GO);
        public static string GN() => nameof(GN);
        public static string Go() => nameof(Go);
        public static string Ka() => nameof(Ka);
        public static string Kc() => nameof(Kc);
        public static string cB() => nameof(cB);
        public static string Hv() => nameof(Hv);
        public static string d() => nameof(d);
        public static string E() => nameof(E);
        public static string iN() => nameof(iN);
        public static string iL() => nameof(iL);
        public static string il() => nameof(il);
        public static string jt() => nameof(jt);
    }
}
