namespace AnchorPlate
{
    /// <summary>
    /// The plate's base form, as the sizing panel's form combo lists it (its selected index is the value).
    /// </summary>
    public enum FirstChoiceKind
    {
        Square = 0
    }
}
