namespace D
{
    /// <summary>
    /// A point a beam can be fixed at, as the point fixation selector lists it (its callers pass it on and read none
    /// of its members).
    /// </summary>
    public class FixationPoint
    {
    }
}
