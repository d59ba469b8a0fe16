namespace e
{
    /// <summary>
    /// The names of the variables and attributes the stairs write into their fragments: each returns
    /// its own name.
    /// </summary>
    public static class AttributeKeys
    {
        /// <summary>
        /// Static readonly fields whose values are their own names; renaming one changes the
        /// attribute name written into fragments.
        /// </summary>
        public static readonly string Abbreviation = nameof(Abbreviation);

        /// <summary>
        /// Angle and Length hold the same text as the same-named fields in AttributeCodes.
        /// </summary>
        public static readonly string Angle = nameof(Angle);

        public static readonly string Designation = nameof(Designation);

        public static readonly string FlangeThickness = nameof(FlangeThickness);

        public static readonly string InnerRadius = nameof(InnerRadius);

        public static readonly string Length = nameof(Length);

        public static readonly string NamePrefix = nameof(NamePrefix);

        public static readonly string ProfileName = nameof(ProfileName);

        public static readonly string ProfilePath = nameof(ProfilePath);

        public static readonly string ProfileType = nameof(ProfileType);

        public static readonly string Radius = nameof(Radius);

        public static readonly string SecondAngle = nameof(SecondAngle);

        public static readonly string Standard = nameof(Standard);

        public static readonly string Thickness = nameof(Thickness);

        public static readonly string WebThickness = nameof(WebThickness);

        public static readonly string Weight = nameof(Weight);

        /// <summary>
        /// sH and sh, sI and si, sJ and sj hold names that differ only in case, so a
        /// case-insensitive lookup would merge them.
        /// </summary>
        public static readonly string sH = nameof(sH);

        public static readonly string sI = nameof(sI);

        public static readonly string sJ = nameof(sJ);

        public static readonly string sK = nameof(sK);

        public static readonly string sN = nameof(sN);

        public static readonly string sP = nameof(sP);

        public static readonly string sS = nameof(sS);

        public static readonly string sT = nameof(sT);

        public static readonly string sU = nameof(sU);

        public static readonly string sg = nameof(sg);

        public static readonly string sh = nameof(sh);

        public static readonly string si = nameof(si);

        public static readonly string sj = nameof(sj);

        public static readonly string sn = nameof(sn);

        public static readonly string so = nameof(so);

        public static readonly string sp = nameof(sp);

        public static readonly string sq = nameof(sq);

        public static readonly string ss = nameof(ss);

        public static readonly string st = nameof(st);

        public static readonly string sx = nameof(sx);
    }
}
