namespace RodConnections
{
    /// <summary>
    /// The kind of an element of a rod connection (bolt, stud, plate, rib ...; the profile kinds the
    /// connection is made on; the picking modes). 050's own enum: 056's a.ElementKind, of the same
    /// name, is another part's profile kind. Its callers use names of several versions; it holds
    /// each name used.
    /// </summary>
    public enum ElementKind
    {
        Channel,
        Beam,
        CBA,
        CAR,
        CAg,
        CAG,
        Bolt,
        Stud,
        Screw,
        Anchor,
        Plate,
        Rib,
        Stiffener,
        Gusset,
        Flange,
        Cover,
        StrigelyazheniyaObvyazkoyAnonorsalnymiErgonimicheskimiHomutami,
        StrigelyazheniyaObvyazkoySoOsnovanieyanorsalnymiErgonomichnymiHomutami,
        StrigelyazheniyaObvyazkoyAnonormalnymiHomutami,
        ProsechkiZaSharnirom,
        PredefinedProfileVariationPath,
        Profile,
        CustomTableProfile,
        Section,
        Fitting,
        FittingRule,
        RCManagers,
        Rebar,
        RoundBar,
        SquareBar,
        Strip,
        Type_Lines,
        Type_Points,
        Type_PlaneParts,
        Type_Plane,
        Type_Cloud,
        Type_HyperLine
    }
}
