namespace AssemblyTools
{
    /// <summary>Whether a picked operation is a bolt assembly (a fragment of bolt fragments).</summary>
    public enum AssemblyResult
    {
        None,
        Found
    }
}
