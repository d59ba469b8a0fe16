namespace a
{
    /// <summary>
    /// The kind of beam a profile request answered with (as 043 reads it: the
    /// settings' beam type, the profile manager's state rule): none chosen, or a custom profile.
    /// </summary>
    public enum BeamType
    {
        None,
        Custom
    }
}
