namespace E
{
    /// <summary>
    /// Hidden strings of the grid commands: each accessor returns its own name.
    /// </summary>
    internal static class CommandLabels
    {
        /// <summary>
        /// Each value is the member's own name, so renaming a member changes the string it returns.
        /// </summary>
        public static string B() => nameof(B);
        /// <summary>
        /// B, BV, CU, DB, GB, IV, aW, cT and dJ also exist in Strings2 and return identical strings
        /// there.
        /// </summary>
        public static string BV() => nameof(BV);
        public static string C() => nameof(C);
        public static string CU() => nameof(CU);
        public static string DB() => nameof(DB);
        /// <summary>
        /// FA and Fa, like the other F pairs, differ only in case, and so do their strings.
        /// </summary>
        public static string FA() => nameof(FA);
        public static string FB() => nameof(FB);
        public static string FC() => nameof(FC);
        public static string FD() => nameof(FD);
        public static string FF() => nameof(FF);
        public static string FG() => nameof(FG);
        public static string FH() => nameof(FH);
        public static string FI() => nameof(FI);
        public static string Fa() => nameof(Fa);
        public static string Fb() => nameof(Fb);
        public static string Fc() => nameof(Fc);
        public static string Fd() => nameof(Fd);
        public static string Fe() => nameof(Fe);
        public static string Ff() => nameof(Ff);
        public static string Fg() => nameof(Fg);
        public static string Fh() => nameof(Fh);
        public static string GB() => nameof(GB);
        public static string GQ() => nameof(GQ);
        public static string GX() => nameof(GX);
        public static string Gw() => nameof(Gw);
        public static string IV() => nameof(IV);
        public static string KZ() => nameof(KZ);
        public static string QV() => nameof(QV);
        public static string aW() => nameof(aW);
        public static string aX() => nameof(aX);
        public static string aw() => nameof(aw);
        public static string bI() => nameof(bI);
        public static string bZ() => nameof(bZ);
        public static string by() => nameof(by);
        public static string cT() => nameof(cT);
        public static string ca() => nameof(ca);
        public static string dH() => nameof(dH);
        public static string dJ() => nameof(dJ);
        public static string eY() => nameof(eY);
        public static string ey() => nameof(ey);
        public static string ez() => nameof(ez);
        public static string gA() => nameof(gA);
        public static string hz() => nameof(hz);
        public static string jx() => nameof(jx);
        public static string jz() => nameof(jz);
    }
}
