/*
 * Mostly methods and a few read-only properties, each returning its own member name through
 * nameof. The value is a compile-time constant, so the text and the member's spelling are one and
 * the same, and renaming either renames both. Nothing is stored or computed, and the members do
 * not depend on one another.
 */
namespace E
{
    /// <summary>
    /// 050's hidden strings (captions, prompts, icon and group names of the rod-connection
    /// commands): each accessor returns its own name. 006 and 040 hold
    /// other classes of this name in ParameterDialogs; this one is 050's.
    /// </summary>
    public static class ResourceStrings
    {
        public static string Bm() => nameof(Bm);

        public static string nm() => nameof(nm);

        /// <summary>
        /// p and P return texts differing only in letter case, as do n and N, q and Q, oL and ol,
        /// oP and op, Od and od, and Oo, oO and oo; a lookup that ignores case, such as
        /// IniSettings' OrdinalIgnoreCase section dictionary, would merge each group.
        /// </summary>
        public static string p() => nameof(p);

        public static string QK() => nameof(QK);

        public static string P() => nameof(P);

        public static string U() => nameof(U);

        public static string w() => nameof(w);

        public static string X() => nameof(X);

        public static string N() => nameof(N);

        public static string n() => nameof(n);

        public static string Q() => nameof(Q);

        public static string s() => nameof(s);

        public static string T() => nameof(T);

        public static string Or() => nameof(Or);

        /// <summary>
        /// A lookup keyed by the texts of these icon members finds only an entry spelled exactly as
        /// the member, letter case included.
        /// </summary>
        public static string CapHeightIcon() => nameof(CapHeightIcon);

        public static string NeckWidthIcon() => nameof(NeckWidthIcon);

        public static string CapWidthIcon() => nameof(CapWidthIcon);

        public static string BoreDiameterIcon() => nameof(BoreDiameterIcon);

        public static string BoreDepthIcon() => nameof(BoreDepthIcon);

        public static string ThreadLengthIcon() => nameof(ThreadLengthIcon);

        public static string ThreadDiameterIcon() => nameof(ThreadDiameterIcon);

        public static string SealHeightIcon() => nameof(SealHeightIcon);

        public static string SealWidthIcon() => nameof(SealWidthIcon);

        public static string OffsetLengthIcon() => nameof(OffsetLengthIcon);

        public static string OffsetWidthIcon() => nameof(OffsetWidthIcon);

        /// <summary>
        /// RodCountLabel sits among the icon names, but its text, like every other here, is just
        /// its member name.
        /// </summary>
        public static string RodCountLabel() => nameof(RodCountLabel);

        public static string WidthIcon() => nameof(WidthIcon);

        public static string HeightIcon() => nameof(HeightIcon);

        public static string DepthIcon() => nameof(DepthIcon);

        public static string SpacingIcon() => nameof(SpacingIcon);

        public static string CountIcon() => nameof(CountIcon);

        public static string AngleIcon() => nameof(AngleIcon);

        public static string Oo() => nameof(Oo);

        public static string Oa() => nameof(Oa);

        public static string Od() => nameof(Od);

        public static string q() => nameof(q);

        public static string u() => nameof(u);

        public static string V() => nameof(V);

        /// <summary>
        /// The Get-prefixed methods are accessors like the rest: despite the verb they compute
        /// nothing and take no arguments.
        /// </summary>
        public static string GetEndPlatePrompt() => nameof(GetEndPlatePrompt);

        public static string GetProfileConnectionName() => nameof(GetProfileConnectionName);

        public static string jv() => nameof(jv);

        public static string GetDialogTitle() => nameof(GetDialogTitle);

        public static string GetSizeTitle() => nameof(GetSizeTitle);

        public static string GetFaceSelectionHint() => nameof(GetFaceSelectionHint);

        public static string GetDefaultConnectionName() => nameof(GetDefaultConnectionName);

        public static string GetTitlePrefix() => nameof(GetTitlePrefix);

        public static string GetStiffenerConnectionName() => nameof(GetStiffenerConnectionName);

        public static string nk() => nameof(nk);

        public static string nj() => nameof(nj);

        public static string Ns() => nameof(Ns);

        public static string pq() => nameof(pq);

        public static string pR() => nameof(pR);

        public static string oL() => nameof(oL);

        public static string ol() => nameof(ol);

        public static string oS() => nameof(oS);

        /// <summary>
        /// Bv returns the same text as FileNameParts.Bv, and l, k and L below match
        /// FailureMessages.l, ResourceLookup.k and FailureMessages.L, so these values alone cannot
        /// tell the classes' strings apart.
        /// </summary>
        public static string Bv() => nameof(Bv);

        public static string Nt() => nameof(Nt);

        public static string Nu() => nameof(Nu);

        public static string NE() => nameof(NE);

        /// <summary>
        /// RoundHole, HorizontalSlot and VerticalSlot return three distinct texts, so comparing on
        /// them separates the three.
        /// </summary>
        public static string RoundHole() => nameof(RoundHole);

        public static string HorizontalSlot() => nameof(HorizontalSlot);

        public static string VerticalSlot() => nameof(VerticalSlot);

        public static string DG() => nameof(DG);

        public static string iF() => nameof(iF);

        /// <summary>
        /// From here to RodCoversOptionsWithParametersFrameTitle the members are get-only
        /// properties, read without parentheses; turning one into a method, or a method above into
        /// a property, changes every call site.
        /// </summary>
        public static string HorizontalIconName => nameof(HorizontalIconName);

        public static string VerticalIconName => nameof(VerticalIconName);

        public static string NormalIconName => nameof(NormalIconName);

        public static string MirroredIconName => nameof(MirroredIconName);

        public static string SideHeader => nameof(SideHeader);

        public static string OverallDimensionsGroupCaption => nameof(OverallDimensionsGroupCaption);

        public static string RodCoversOptionsWithParametersFrameTitle => nameof(RodCoversOptionsWithParametersFrameTitle);

        public static string M() => nameof(M);

        public static string l() => nameof(l);

        public static string k() => nameof(k);

        public static string L() => nameof(L);

        public static string Fl() => nameof(Fl);

        public static string pQ() => nameof(pQ);

        public static string on() => nameof(on);

        public static string OH() => nameof(OH);

        public static string nY() => nameof(nY);

        public static string op() => nameof(op);

        public static string oP() => nameof(oP);

        public static string om() => nameof(om);

        public static string NI() => nameof(NI);

        public static string od() => nameof(od);

        public static string oO() => nameof(oO);

        public static string oo() => nameof(oo);

        public static string No() => nameof(No);

        public static string oN() => nameof(oN);

        public static string oM() => nameof(oM);

        /// <summary>
        /// Like each member above, this one allocates nothing per call: the string comes from a
        /// constant, so repeated calls return the same interned instance.
        /// </summary>
        public static string GetPromptText() => nameof(GetPromptText);
    }
}
