namespace AnchorPlate
{
    /// <summary>
    /// How a long hole or a banana hole lies (the values of the hole panel's two category combos): the form maps them
    /// onto CategoryKindValue (Standard to Standard, Rotated and Straight to Rotatable, Mirrored to Mirrored).
    /// </summary>
    public enum OrientationValue
    {
        Standard,
        Rotated,
        Straight,
        Mirrored
    }
}
