namespace A
{
    /// <summary>Kind of a part's size data, as kept by fragments and export entries.</summary>
    public enum Dimensions
    {
        Variable
    }
}
