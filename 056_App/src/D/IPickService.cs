namespace D
{
    /// <summary>
    /// Picks the outline that a profile's parameters give (056's obfuscated interface, written from its callers): the
    /// container hands it out under a name with the profile source as constructor argument, and the operation wrapper
    /// writes what it answers back into the source.
    /// </summary>
    public interface IPickService
    {
        ContourSegment A(IProfileSource source);
    }
}
