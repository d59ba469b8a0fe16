namespace BeamDistribution
{
    /// <summary>
    /// Five values, 0 to 4, backed by int. The default is Idle.
    /// </summary>
    internal enum RecordType
    {
        Idle,
        AxisPick,
        TargetPick,
        PlanePick,
        OperationSelect
    }
}
