namespace BeamDistribution
{
    /// <summary>
    /// Four values, 0 to 3, backed by int. The default is Normal.
    /// </summary>
    internal enum ResultCode
    {
        Normal,
        Tangent,
        Offset,
        Free
    }
}
