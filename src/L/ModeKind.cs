namespace L
{
    /// <summary>
    /// How a step is fastened (057's ConnectorParameters2.StepConnection, an Axis): None, and the two kinds its
    /// fragment reader tells apart (index 2 = Two, index 1 = Three). The panel shows the five plate sizes for Extended
    /// and the three collar sizes for Custom.
    /// </summary>
    public enum ModeKind
    {
        None = 0,
        Extended = 2,
        Custom = 3
    }
}
