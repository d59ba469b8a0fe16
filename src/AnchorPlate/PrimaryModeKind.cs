namespace AnchorPlate
{
    /// <summary>
    /// The hole layout of the anchor plate. ParameterDialogController switches on values 1 to 6: 1 and 2, 3,
    /// 4 and 5 show their groups of inputs, and 6 takes FlagKind 0 where every other layout takes FlagKind 1; the
    /// form does the same with Custom and FlagKind.Custom: so Custom is 6. Rectangular is the saved default
    /// (HolePatternFavoriteItemPayload) and the first layout, 1.
    /// </summary>
    public enum PrimaryModeKind
    {
        Rectangular = 1,
        Custom = 6
    }
}
