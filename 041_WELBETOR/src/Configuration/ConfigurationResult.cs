namespace Configuration
{
    public class ConfigurationResult
    {
    }
}
