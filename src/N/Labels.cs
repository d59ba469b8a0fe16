namespace N
{
    /// <summary>
    /// Hidden strings and pictures of the bent beam's parameter and placement panels (each string accessor returns its own name, each picture is a blank placeholder).
    /// </summary>
    internal static class Labels
    {
        /// <summary>
        /// These accessors return their own names verbatim, so the text is identical in every
        /// culture and changes whenever a method is renamed.
        /// </summary>
        public static string BO() => nameof(BO);
        public static string Bh() => nameof(Bh);
        public static string O() => nameof(O);
        public static string R() => nameof(R);
        public static string aV() => nameof(aV);
        public static string aY() => nameof(aY);
        public static string ao() => nameof(ao);
        public static string az() => nameof(az);
        public static string bG() => nameof(bG);
        public static string l() => nameof(l);
        public static string m() => nameof(m);
        public static string n() => nameof(n);
        public static string MethodHeader() => nameof(MethodHeader);
        /// <summary>
        /// The three hints pair with the one-, two- and three-point images below only by name;
        /// nothing in this class ties them together.
        /// </summary>
        public static string OnePointHint() => nameof(OnePointHint);
        public static string TwoPointsHint() => nameof(TwoPointsHint);
        public static string ThreePointsHint() => nameof(ThreePointsHint);
        public static string FirstRowLabel() => nameof(FirstRowLabel);
        public static string SecondRowLabel() => nameof(SecondRowLabel);
        public static string ThirdRowLabel() => nameof(ThirdRowLabel);
        public static string FourthRowLabel() => nameof(FourthRowLabel);

        /// <summary>A missing picture is a blank placeholder.</summary>
        private static System.Drawing.Bitmap Blank() => new System.Drawing.Bitmap(16, 16);

        /// <summary>
        /// Pictures come from Blank, so every call yields a separate 16 by 16 bitmap that the
        /// caller owns and should dispose.
        /// </summary>
        public static System.Drawing.Bitmap OnePointImage() => Blank();
        public static System.Drawing.Bitmap TwoPointsImage() => Blank();
        public static System.Drawing.Bitmap ThreePointsImage() => Blank();
        /// <summary>
        /// There is one step picture per point: one for one point, two for two points, three for
        /// three points.
        /// </summary>
        public static System.Drawing.Bitmap OnePointStep1() => Blank();
        public static System.Drawing.Bitmap TwoPointsStep1() => Blank();
        public static System.Drawing.Bitmap TwoPointsStep2() => Blank();
        public static System.Drawing.Bitmap ThreePointsStep1() => Blank();
        public static System.Drawing.Bitmap ThreePointsStep2() => Blank();
        public static System.Drawing.Bitmap ThreePointsStep3() => Blank();
        public static string EditorCaption() => nameof(EditorCaption);
        public static string SetupFrameTitle() => nameof(SetupFrameTitle);
        public static string JoinFrameTitle() => nameof(JoinFrameTitle);
        public static string ParametersFrameTitle() => nameof(ParametersFrameTitle);
        public static string ProfileFormCaption() => nameof(ProfileFormCaption);
        public static string FixPointCaption() => nameof(FixPointCaption);
        public static string ProfileCaption() => nameof(ProfileCaption);
        /// <summary>The hidden name of the bent beam command's picture.</summary>
        public static string key => nameof(key);
    }
}
