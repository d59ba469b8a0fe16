namespace D
{
    /// <summary>
    /// Mode of a profile element: the viewer raises it when its kind changes, the info panel shows it
    /// and hands it to the element. Undefined is the default.
    /// </summary>
    public enum DocumentEventArgs
    {
        Undefined,
        Variant1,
        Variant2,
        Variant3,
        Variant4,
        Variant5,
        Variant6,
        Variant7,
        Variant8,
        Variant9,
        Variant10,
        Beam,
        BeamSupportTrapezoidal,
        BeamArchedRound,
        BeamSupportArchedOutside,
        BeamTrapezoidEndToptapered,
        BeamEnd,
        BeamArchedWide,
        BeamArched,
        BeamRectangle,
        BeamTrapezoidalInverted,
        Simple,
        PositiveX,
        Negative,
        Positive,
        NegativeY,
        PositiveY,
        NegativeX,
        Mirrored,
        NegativeZ,
        PositiveZ,
        Rotated,
        None,
    }
}
