using AnchorPlate;

namespace ParameterDialogs.Plates
{
    /// <summary>The fragment builder's names of an anchor plate's type (004's ThirdChoiceKind: the first the hot-rolled one), in their order.</summary>
    public static class DirectionKind
    {
        public const ThirdChoiceKind Forward = ThirdChoiceKind.Hotrolled;

        public const ThirdChoiceKind Backward = (ThirdChoiceKind)1;
    }
}
