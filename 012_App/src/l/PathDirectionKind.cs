namespace l
{
    /// <summary>How a profile made along a path takes its direction (written from its one caller, which sets Default).</summary>
    internal enum PathDirectionKind
    {
        Default
    }
}
