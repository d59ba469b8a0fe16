namespace BeamDistribution
{
    /// <summary>
    /// Five values, 0 to 4, backed by int. The default is Value0.
    /// </summary>
    internal enum RecordType
    {
        Value0,
        Value1,
        Value2,
        Value3,
        Value4
    }
}
