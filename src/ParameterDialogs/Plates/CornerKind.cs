using AnchorPlate;

namespace ParameterDialogs.Plates
{
    /// <summary>The fragment builder's names of an anchor plate's middle hole types (004's FourthChoiceKind: none, three kinds, unknown).</summary>
    public static class CornerKind
    {
        public const FourthChoiceKind None = FourthChoiceKind.None;

        public const FourthChoiceKind Round = FourthChoiceKind.First;

        public const FourthChoiceKind Chamfer = FourthChoiceKind.Second;

        public const FourthChoiceKind Step = FourthChoiceKind.Third;

        public const FourthChoiceKind Undefined = FourthChoiceKind.Unknown;
    }
}
