namespace BendedMetalFavorites
{
    /// <summary>
    /// Hidden strings of the bent beam's placement command and editor (each accessor returns its
    /// own name): its prompts, filter captions, automenu captions and window captions.
    /// </summary>
    internal static class UiStrings
    {
        public static string @as() => nameof(@as);
        public static string GV() => nameof(GV);
        public static string GZ() => nameof(GZ);
        public static string KY() => nameof(KY);
        public static string Mh() => nameof(Mh);
        public static string QP() => nameof(QP);
        public static string QX() => nameof(QX);
        public static string WindowCaption() => nameof(WindowCaption);
        public static string aR() => nameof(aR);
        public static string aS() => nameof(aS);
        public static string aT() => nameof(aT);
        public static string aU() => nameof(aU);
        public static string aV() => nameof(aV);
        public static string aq() => nameof(aq);
        public static string at() => nameof(at);
        public static string bg() => nameof(bg);
        public static string dg() => nameof(dg);
        public static string iH() => nameof(iH);
        public static string iV() => nameof(iV);
        public static string iW() => nameof(iW);
        public static string iv() => nameof(iv);
        public static string iw() => nameof(iw);
    }
}
