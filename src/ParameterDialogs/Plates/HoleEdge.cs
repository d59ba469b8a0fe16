using AnchorPlate;

namespace ParameterDialogs.Plates
{
    /// <summary>
    /// The fragment builder's names of a hole's start and end edge kinds (its EdgeKind: None/First for the start,
    /// None/Second for the end, written as 0/1 flags). 004's hole keeps two values of one kind, banana hole and long
    /// hole (CategoryKindValue: No = 0, Rotatable = 1, Mirrored = 2), declared in that order as the builder reads start
    /// then end; First/Second are the values 1 and 2 the builder tests each against.
    /// </summary>
    public static class HoleEdge
    {
        public const CategoryKindValue None = CategoryKindValue.No;
        public const CategoryKindValue First = CategoryKindValue.Rotatable;
        public const CategoryKindValue Second = CategoryKindValue.Mirrored;
    }
}
