namespace k
{
    /// <summary>
    /// Where the spindle's tube comes from (057's FragmentSettings.SurfaceType, a Trend: Zero is the catalogue
    /// element, One the tube entered by its sizes): the tab's Standard/Custom and the command's None, and Rotation,
    /// which StairKindResolver reads as the custom kind.
    /// </summary>
    public enum ItemFlag
    {
        None = 0,
        Standard = None,
        Custom = 1,
        Rotation = Custom
    }
}
