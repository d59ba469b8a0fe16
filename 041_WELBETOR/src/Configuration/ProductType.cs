namespace Configuration
{
    /// <summary>
    /// TODO
    /// </summary>
    public enum ProductType
    {
        None,
        Screw,
        ScrewAlternative,
        Stud,
        StudBolt,
        Anchor
    }
}
