namespace AnchorPlate
{
    /// <summary>
    /// The plate's base form, as the sizing panel's form combo lists it (its selected index is the value).
    /// Written for the build from its callers: only the name they use.
    /// </summary>
    public enum FirstChoiceKind
    {
        Square = 0
    }
}
