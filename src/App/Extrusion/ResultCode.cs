namespace App.Extrusion
{
    /// <summary>How resolving a fragment's operation ended (049's HolePatternOperation).</summary>
    public enum ResultCode
    {
        Success,
        NotFound
    }
}
