using j;

namespace e
{
    /// <summary>
    /// Makes the connection of two segment ends (for FragmentBuilder's ConnectSegments): none
    /// when either end is missing.
    /// </summary>
    public static class ConnectionFactory
    {
        public static F.ConnectionObject CreateConnection(FragmentConnector first, FragmentConnector second)
        {
            if (first?.Fragment == null || second?.Fragment == null)
                return null;
            return new F.ConnectionObject(first, second);
        }
    }
}
