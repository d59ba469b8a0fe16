namespace E
{
    /// <summary>
    /// The hidden texts of the report's column names and labels: each
    /// accessor returns its own name, so the keys stay distinct.
    /// </summary>
    internal static class ItemLabels
    {
        /// <summary>
        /// Each value is the member's own name, so renaming a member changes the string it returns.
        /// </summary>
        public static string ED() => nameof(ED);

        public static string NA() => nameof(NA);

        /// <summary>
        /// NA and Na differ only in case, as do their strings, so keys from them need
        /// case-sensitive comparison.
        /// </summary>
        public static string Na() => nameof(Na);

        /// <summary>
        /// az, hJ, hQ, hp and ht also exist in BomFieldNames and return the same strings there.
        /// </summary>
        public static string az() => nameof(az);

        public static string cY() => nameof(cY);

        public static string hG() => nameof(hG);

        public static string hH() => nameof(hH);

        public static string hI() => nameof(hI);

        public static string hJ() => nameof(hJ);

        public static string hL() => nameof(hL);

        public static string hM() => nameof(hM);

        public static string hN() => nameof(hN);

        public static string hO() => nameof(hO);

        public static string hP() => nameof(hP);

        public static string hQ() => nameof(hQ);

        public static string hS() => nameof(hS);

        public static string hT() => nameof(hT);

        public static string hU() => nameof(hU);

        public static string hV() => nameof(hV);

        public static string hg() => nameof(hg);

        public static string hh() => nameof(hh);

        public static string hi() => nameof(hi);

        public static string hl() => nameof(hl);

        public static string hm() => nameof(hm);

        public static string hn() => nameof(hn);

        public static string ho() => nameof(ho);

        public static string hp() => nameof(hp);

        public static string hr() => nameof(hr);

        public static string hs() => nameof(hs);

        public static string ht() => nameof(ht);

        public static string hu() => nameof(hu);

        public static string hv() => nameof(hv);

        public static string mV() => nameof(mV);

        public static string mW() => nameof(mW);

        public static string mX() => nameof(mX);

        public static string mY() => nameof(mY);

        public static string mZ() => nameof(mZ);

        public static string mu() => nameof(mu);

        public static string mw() => nameof(mw);

        public static string mx() => nameof(mx);

        public static string my() => nameof(my);
    }
}
