namespace Configuration
{
    public class ConnectionData
    {
    }
}
