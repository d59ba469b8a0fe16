using j;

namespace F
{
    /// <summary>
    /// The connection of two segment ends (FragmentBuilder's ConnectSegments turns it
    /// on with SetEnabled(true) before the ends are joined).
    /// </summary>
    public class ConnectionObject
    {
        public ConnectionObject(FragmentConnector first, FragmentConnector second)
        {
            First = first;
            Second = second;
        }

        public FragmentConnector First { get; }

        public FragmentConnector Second { get; }

        public bool IsEnabled { get; private set; }

        public void SetEnabled(bool enabled) => IsEnabled = enabled;
    }
}
