namespace j
{
    /// <summary>
    /// The end of a threaded rod (a rod whose profile carries thread dimensions): the rod's end with
    /// its thread sizes.
    /// </summary>
    public class RodProfile : J.ConnectionEnd
    {
    }
}
