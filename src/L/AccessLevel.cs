namespace L
{
    /// <summary>How much of the stair dialog is shown, and whether a flight's values are edited.</summary>
    public enum AccessLevel
    {
        Basic,
        Advanced,

        // A flight's construction mode under the panels' names (057's Availability, by value): AC the mode in which its
        // values are not edited (Disabled), Standard the one in which they are (Enabled).
        AC = Basic,
        ReadOnly = Basic,
        Standard = Advanced
    }
}
