namespace ParameterDialogs
{
    /// <summary>The builder's name for a connection model's notch.</summary>
    public static class ConnectionModelExtensions
    {
        public static WELBETOR.RalreRio.Plugins.RodsConnections.Ausklinkung A(this ConnectionModel model) => model.Connection;
    }
}
