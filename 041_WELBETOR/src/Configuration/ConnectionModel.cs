namespace Configuration
{
    public class ConnectionModel
    {
    }
}
