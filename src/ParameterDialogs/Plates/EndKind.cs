using AnchorPlate;

namespace ParameterDialogs.Plates
{
    /// <summary>The fragment builder's names of a hole pattern's layouts (004's PrimaryModeKind, 1 the rectangular, 6 the custom one), in their order.</summary>
    public static class EndKind
    {
        public const PrimaryModeKind Plain = PrimaryModeKind.Rectangular;

        public const PrimaryModeKind Chamfer = (PrimaryModeKind)2;

        public const PrimaryModeKind Fillet = (PrimaryModeKind)3;

        public const PrimaryModeKind Cap = (PrimaryModeKind)4;

        public const PrimaryModeKind RoundCap = (PrimaryModeKind)5;

        public const PrimaryModeKind Open = PrimaryModeKind.Custom;
    }
}
