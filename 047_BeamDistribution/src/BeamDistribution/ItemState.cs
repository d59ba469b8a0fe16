namespace BeamDistribution
{
    /// <summary>
    /// Four values, 0 to 3, backed by int. The default is Value0.
    /// </summary>
    internal enum ItemState
    {
        Value0,
        Value1,
        Value2,
        Value3
    }
}
