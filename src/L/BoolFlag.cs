namespace L
{
    /// <summary>
    /// A yes/no setting of the spiral stair as 013's tabs and command set it, under two sets of names. Its
    /// values are those of 057's Polarity the settings store it in (High is on, Middle off: what the settings read
    /// back from a placed stair).
    /// </summary>
    public enum BoolFlag
    {
        No = 0,
        Yes = 1,
        False = No,
        True = Yes
    }
}
