using AnchorPlate;

namespace ParameterDialogs.Plates
{
    /// <summary>The fragment builder's name of a plate the post goes through (004's FifthChoiceKind Yes on BeamStickThrough: the posts cut through the plate).</summary>
    public static class CutMode
    {
        public const FifthChoiceKind Cut = FifthChoiceKind.Yes;
    }
}
