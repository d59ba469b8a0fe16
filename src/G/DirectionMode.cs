namespace G
{
    /// <summary>
    /// How a profile is placed along a path (020's path tool parses these four
    /// names): along the path from its start or from its end; on the beam itself its section keeps the host's
    /// orientation, the other modes turn it to the base direction.
    /// </summary>
    public enum DirectionMode
    {
        PlaceOnBeam,
        PlaceOnBeamEnd,
        PlaceTo2D,
        PlaceTo2DEnd
    }
}
