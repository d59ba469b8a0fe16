namespace Configuration
{
    public class ConnectorEntry
    {
    }
}
