namespace K
{
    /// <summary>
    /// The two display flags of a converted request's view state.
    /// </summary>
    public class DisplayOptions
    {
        public DisplayOptions(bool first, bool second)
        {
            First = first;
            Second = second;
        }

        public bool First { get; }

        public bool Second { get; }
    }
}
