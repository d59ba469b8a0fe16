namespace E
{
    /// <summary>
    /// The anchor plates' localized captions. Each accessor returns
    /// its own name, so captions stay distinct.
    /// </summary>
    internal static class Strings2
    {
        /// <summary>
        /// Each value is the member's own name, so renaming a member changes the caption key it
        /// returns.
        /// </summary>
        public static string AlternateModeText() => nameof(AlternateModeText);
        /// <summary>
        /// The anchor, hole, bolt and washer captions return their names, such as "Anchor1Caption",
        /// not display text.
        /// </summary>
        public static string Anchor1Caption() => nameof(Anchor1Caption);
        public static string Anchor2Caption() => nameof(Anchor2Caption);
        public static string Anchor3Caption() => nameof(Anchor3Caption);
        public static string AnchorPlatesTitle() => nameof(AnchorPlatesTitle);
        /// <summary>
        /// B, BV, CU, DB, GB, IV, aW, cT and dJ also exist in CommandLabels and return identical
        /// strings there.
        /// </summary>
        public static string B() => nameof(B);
        public static string BV() => nameof(BV);
        public static string Bm() => nameof(Bm);
        public static string BoltLargeCaption() => nameof(BoltLargeCaption);
        public static string CU() => nameof(CU);
        public static string CommandProgress() => nameof(CommandProgress);
        public static string CreateUndoName() => nameof(CreateUndoName);
        public static string Ct() => nameof(Ct);
        public static string Cz() => nameof(Cz);
        public static string DB() => nameof(DB);
        public static string EditUndoName() => nameof(EditUndoName);
        public static string FM() => nameof(FM);
        public static string FirstValueLabel() => nameof(FirstValueLabel);
        public static string Fl() => nameof(Fl);
        public static string ForFittingHoleCaption() => nameof(ForFittingHoleCaption);
        public static string ForSelectedFragmentCaption() => nameof(ForSelectedFragmentCaption);
        public static string GB() => nameof(GB);
        /// <summary>
        /// GE and Ge, GB and gb, gP and gp, QP and Qp, and cU and cu differ only in case, as do
        /// their strings.
        /// </summary>
        public static string GE() => nameof(GE);
        public static string GM() => nameof(GM);
        public static string Ge() => nameof(Ge);
        public static string HA() => nameof(HA);
        public static string HG() => nameof(HG);
        public static string HK() => nameof(HK);
        public static string HT() => nameof(HT);
        public static string HoleAnchorCaption() => nameof(HoleAnchorCaption);
        public static string HoleExpansionCaption() => nameof(HoleExpansionCaption);
        public static string HoleGasketCaption() => nameof(HoleGasketCaption);
        public static string HoleNormalCaption() => nameof(HoleNormalCaption);
        public static string HoleRemovableCaption() => nameof(HoleRemovableCaption);
        public static string Hp() => nameof(Hp);
        public static string IS() => nameof(IS);
        public static string IV() => nameof(IV);
        public static string Ic() => nameof(Ic);
        public static string Iu() => nameof(Iu);
        /// <summary>
        /// J, am and z also exist in MessageCatalog and return the same strings there.
        /// </summary>
        public static string J() => nameof(J);
        public static string KU() => nameof(KU);
        public static string MD() => nameof(MD);
        public static string ModeTitle() => nameof(ModeTitle);
        public static string PrimaryToggleText() => nameof(PrimaryToggleText);
        public static string QP() => nameof(QP);
        public static string QQ() => nameof(QQ);
        public static string Qj() => nameof(Qj);
        public static string Qp() => nameof(Qp);
        public static string SecondValueLabel() => nameof(SecondValueLabel);
        public static string SecondaryToggleHint() => nameof(SecondaryToggleHint);
        public static string SecondaryToggleText() => nameof(SecondaryToggleText);
        public static string SelectOperationHint() => nameof(SelectOperationHint);
        public static string SelectSourceHint() => nameof(SelectSourceHint);
        public static string SelectionOnlyCaption() => nameof(SelectionOnlyCaption);
        public static string StandardModeText() => nameof(StandardModeText);
        public static string TongueCaption() => nameof(TongueCaption);
        public static string WasherLargeCaption() => nameof(WasherLargeCaption);
        public static string aW() => nameof(aW);
        public static string am() => nameof(am);
        public static string bE() => nameof(bE);
        public static string bF() => nameof(bF);
        public static string bG() => nameof(bG);
        /// <summary>
        /// cT differs from Ct only in case. Keys made from the two stay distinct only under
        /// case-sensitive comparison.
        /// </summary>
        public static string cT() => nameof(cT);
        public static string cU() => nameof(cU);
        public static string cV() => nameof(cV);
        public static string cb() => nameof(cb);
        public static string cu() => nameof(cu);
        public static string cw() => nameof(cw);
        public static string dE() => nameof(dE);
        public static string dJ() => nameof(dJ);
        public static string gD() => nameof(gD);
        public static string gP() => nameof(gP);
        public static string gb() => nameof(gb);
        public static string gp() => nameof(gp);
        public static string iN() => nameof(iN);
        public static string iO() => nameof(iO);
        public static string ik() => nameof(ik);
        public static string it() => nameof(it);
        public static string jV() => nameof(jV);
        public static string js() => nameof(js);
        public static string z() => nameof(z);
    }
}
