namespace App.Extrusion
{
    /// <summary>How resolving a fragment's operation ended (049's HolePatternOperation) (written for the build from its callers).</summary>
    public enum ResultCode
    {
        Success,
        NotFound
    }
}
