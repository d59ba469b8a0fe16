namespace Structures
{
    /// <summary>
    /// Side from which a fixed-step row is measured.
    /// </summary>
    public enum DistributionMode
    {
        Variable
    }
}
