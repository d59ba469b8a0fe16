using AnchorPlate;

namespace ParameterDialogs.Plates
{
    /// <summary>The fragment builder's names of an anchor plate's edge kinds (its outer, top and middle-hole edge types, 004's FlangeKind), in their order.</summary>
    public static class PlacementKind
    {
        public const FlangeKind First = (FlangeKind)0;

        public const FlangeKind Second = (FlangeKind)1;

        public const FlangeKind Third = (FlangeKind)2;
    }
}
