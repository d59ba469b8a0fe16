namespace G
{
    /// <summary>On which side of the arc the profile lies (049's ArcBendOperation, stored as a number from 0 to Outside).</summary>
    public enum BendSide
    {
        Inside,
        Middle,
        Outside
    }
}
