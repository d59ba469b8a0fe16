namespace A
{
    /// <summary>How a profile's material is counted (049's bends list their material by length).</summary>
    public enum MaterialSort
    {
        Length
    }
}
