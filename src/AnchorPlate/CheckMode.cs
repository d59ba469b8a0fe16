namespace AnchorPlate
{
    /// <summary>
    /// A tri-state check box's state as the anchor panel's check boxes give it (AnchorPlatePropertiesForm's
    /// FirstAxisDistancesAlike/SecondAxisDistancesAlike): None leaves the box as it is. The saved pattern (HolePatternFavoriteItemPayload)
    /// names the cleared state No: the same value as Unchecked, which the form reads from a cleared box.
    /// </summary>
    public enum CheckMode
    {
        None = -1,
        Unchecked = 0,
        No = Unchecked,
        Checked = 1,
        Indeterminate = 2
    }
}
