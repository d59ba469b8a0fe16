namespace WELBETOR.RalreRio.Beams.Profiles.Domain
{
    /// <summary>
    /// The named shapes a custom profile is made as (an enum of its own, not
    /// 022's numbered StatusCode). Where a profile's type meets the catalogue's code the number is carried over
    /// as it is. None is the kind of a choice without one (the parameters control's default); Custom and Ngrb are one
    /// kind under two names, the profile drawn in the user's own drawing: the dimensions view shows Ngrb as Custom
    /// (width and height following the lock the drawing sets), and its code is the catalogue's FromFile (99), the
    /// type of the user's file-based profiles (001's catalogue view opens their drawings). The codes of the other
    /// shapes are hidden: IBeam takes the code the shipped catalogue gives its I-section (IPE, 1), the
    /// rest follow in their order.
    /// </summary>
    public enum ProfileKind
    {
        None = 0,
        IBeam = 1,
        WeldedIBeam,
        Tee,
        ParallelFlangeChannel,
        TaperedFlangeChannel,
        WeldedChannel,
        BentChannel,
        EqualAngle,
        UnequalAngle,
        BentEqualAngle,
        RoundBar,
        SquareBar,
        HexagonBar,
        Strip,
        RoundPipe,
        WeldedRoundPipe,
        SquarePipe,
        WeldedSquarePipe,
        RectangularPipe,
        WeldedRectangularPipe,
        Custom = 99,
        Ngrb = Custom
    }
}
