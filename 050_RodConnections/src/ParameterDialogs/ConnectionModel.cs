namespace ParameterDialogs
{
    /// <summary>
    /// The options of a plate connection (its mode and settings); raises ModelChanged when they change.
    /// </summary>
    public class ConnectionModel
    {
    }
}
