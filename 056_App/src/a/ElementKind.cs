namespace a
{
    /// <summary>
    /// Type of a profile element (the owner kind an operation reports); Undefined is the default.
    /// </summary>
    public enum ElementKind
    {
        Undefined,
        BentAngle,
        BentChannel,
        BentEqualAngle,
        BentTee,
        BentUnequalAngle,
        BentZProfile,
        Channel,
        ColumnBeam,
        Custom,
        CustomAngle,
        CustomUnequalAngle,
        ElectroWeldedTube,
        EqualAngle,
        FlatBar,
        FlatOvalTube,
        HexBar,
        HexagonBar,
        IBeam,
        OvalTube,
        ParallelFlangeBeam,
        ParallelFlangeChannel,
        Pipe,
        Rail,
        RectangularTube,
        RoundBar,
        RoundTube,
        Sheet,
        SquareBar,
        SquarePipe,
        SquareProfile,
        SquareTube,
        Strip,
        TBeam,
        Tee,
        UnequalAngle,
        UniversalBeam,
        WeldedBeam,
        WideFlangeBeam,
        ZProfile,
        /// <summary>A fragment that links to a profile file rather than a catalogue profile.</summary>
        LinkToFile,
        /// <summary>A diameter dimension (VectorMath.IsRadialKind).</summary>
        Diameter,
        /// <summary>A radius dimension (VectorMath.IsRadialKind).</summary>
        Radius,
        /// <summary>The height at the outer rib: CommonManagerStructure's default axis of a cylinder notch.</summary>
        HEIGHT_OUTER_RIB,
        /// <summary>A profile turned a quarter: its outline's width and height swap (AngularDimension).</summary>
        Rotated,
    }
}
