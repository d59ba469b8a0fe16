namespace a
{
    /// <summary>
    /// The shape of a steel section, which decides how its catalogue dimensions become the sketch's
    /// dimensions.
    /// </summary>
    public enum SectionShape
    {
        IBeamTapered,
        ChannelTapered,
        AngleRolled,
        ChannelBent,
        SquareProfile,
        IBeamNormal,
        IBeamWide,
        IBeamColumn,
        IBeamAdditional,
        ChannelParallel,
        EqualAngle,
        SquareBar,
        HexagonBar,
        Strip,
        SquareTube,
        ZProfile,
        ZProfileBent,
        RectangularTube,
        RectangularTubeSeamless,
        SquareTubeWelded,
        SquareTubeSeamless,
        RoundBar,
        RoundTube,
        RoundTubeWelded,
        RectangularTubeWelded,
        RectangularProfile,
        OvalTube,
        FlatOvalTube,
        BentEqualAngle,
        Tee,
        BentAngle,
        Rail,
        Custom,

        // Names 057's stairs give the shapes they tell apart (a flight's stringer kind, a round step's diameter).
        Channel,
        Diameter,
        BentChannel,
        IBeam,
        Angle,

        // The kinds 013's spindle picker accepts (the catalogue's rails and rail brackets, both ways).
        HorizontalRails,
        VerticalRails,
        HorizontalRailBrackets,
        VerticalRailBrackets
    }
}
