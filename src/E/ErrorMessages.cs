namespace E
{
    /// <summary>
    /// Accessors of hidden error messages used by several parts; each returns its own name.
    /// </summary>
    internal static class ErrorMessages
    {
        /// <summary>
        /// Each value is the member's own name. t, aI and aL also exist in MessageCatalog with
        /// identical strings.
        /// </summary>
        public static string t() => nameof(t);
        public static string pS() => nameof(pS);
        /// <summary>
        /// The step members are listed out of order. Their values are just their names, so the
        /// order here changes nothing.
        /// </summary>
        public static string FirstVariant() => nameof(FirstVariant);
        public static string SecondVariant() => nameof(SecondVariant);
        public static string FirstStep() => nameof(FirstStep);
        public static string SecondStep() => nameof(SecondStep);
        public static string FifthStep() => nameof(FifthStep);
        public static string ThirdStep() => nameof(ThirdStep);
        public static string FourthStep() => nameof(FourthStep);
        public static string SixthStep() => nameof(SixthStep);
        public static string FirstIndex() => nameof(FirstIndex);
        public static string SecondIndex() => nameof(SecondIndex);
        public static string DefaultMode() => nameof(DefaultMode);
        public static string AxisNone() => nameof(AxisNone);
        public static string AxisSecond() => nameof(AxisSecond);
        public static string AxisThird() => nameof(AxisThird);
        public static string aq() => nameof(aq);
        public static string aI() => nameof(aI);
        public static string aL() => nameof(aL);
        /// <summary>
        /// The suffix members return their own names, such as "BaseProfileSuffix", not text to
        /// append.
        /// </summary>
        public static string BaseProfileSuffix() => nameof(BaseProfileSuffix);
        public static string ComponentSuffix() => nameof(ComponentSuffix);
        public static string DefaultFragmentFolder() => nameof(DefaultFragmentFolder);
        public static string FillingProfileSuffix() => nameof(FillingProfileSuffix);
        public static string ModelSuffix() => nameof(ModelSuffix);
        public static string OutsideGroupSuffix() => nameof(OutsideGroupSuffix);
        public static string TargetGroupName() => nameof(TargetGroupName);
        public static string UpholsteryProfileSuffix() => nameof(UpholsteryProfileSuffix);
        public static string gy() => nameof(gy);
    }
}
