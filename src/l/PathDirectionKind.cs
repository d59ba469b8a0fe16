namespace l
{
    /// <summary>How a profile made along a path takes its direction (its one caller sets Default).</summary>
    internal enum PathDirectionKind
    {
        Default
    }
}
