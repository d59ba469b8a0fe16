namespace Configuration
{
    /// <summary>
    /// A catalogue part's product type (the window picks each part's image by it, and the connection kind by the
    /// bolt's).
    /// </summary>
    public enum ProductType
    {
        None,
        Anchor,
        Bolt0,
        Bolt1,
        Bolt2,
        Bolt3,
        Bolt4,
        Bolt5,
        Bolt6,
        Bolt7,
        Bolt8,
        Bolt9,
        Bolt10,
        Bolt11,
        Bolt12,
        Bolt13,
        Bolt14,
        Bolt15,
        Bolt16,
        Nut0,
        Nut1,
        Nut2,
        Nut3,
        Nut4,
        Nut5,
        Nut6,
        Nut7,
        Nut8,
        Nut9,
        Screw,
        ScrewAlternative,
        Stud,
        StudBolt,
        Washer0,
        Washer1
    }
}
