namespace AnchorPlate
{
    /// <summary>
    /// What changed since the command last rebuilt the plates: parameters only, the structure (plates added,
    /// removed, mirrored), or the references they are placed on. The command ORs them and tests them with HasFlag.
    /// </summary>
    [System.Flags]
    public enum ChangeFlags
    {
        None = 0,
        Parameters = 1,
        Structure = 2,
        References = 4
    }
}
