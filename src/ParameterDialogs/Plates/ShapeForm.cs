using AnchorPlate;

namespace ParameterDialogs.Plates
{
    /// <summary>
    /// The fragment builder's names of a hole's form (five forms, written into the post's variables as
    /// texts 37/47-50). 004's hole (HoleVarsModel) keeps one enum besides its two hole kinds: how the bore holes are
    /// inserted (FlagKind, declared between them); its three values are the first three forms, the builder's
    /// two further forms follow on in the same numbering (no 004 value holds them, so those cases stay unreached).
    /// </summary>
    public static class ShapeForm
    {
        public const FlagKind None = FlagKind.Custom;
        public const FlagKind Round = FlagKind.Standard;
        public const FlagKind Square = FlagKind.RadiusAndCount;
        public const FlagKind Oval = (FlagKind)3;
        public const FlagKind Slot = (FlagKind)4;
    }
}
