namespace A
{
    /// <summary>How a profile's material is counted (written for the build from its callers: 049's bends list their material by length).</summary>
    public enum G
    {
        Length
    }
}
