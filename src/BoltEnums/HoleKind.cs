namespace BoltEnums
{
    /// <summary>The hole of a slotted-hole array: round, a straight slot (linear kinds) or a slot along the arc (circular).</summary>
    public enum HoleKind
    {
        Round,
        LinearSlot,
        ArcSlot
    }
}
