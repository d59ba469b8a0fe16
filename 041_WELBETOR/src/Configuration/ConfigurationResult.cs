namespace Configuration
{
    /// <summary>
    /// What the configuration window hands back when it is closed with OK: the connection as configured, whether it
    /// differs from the one the window was given (ConnectionCalculator.Compare), and whether the bolt's length was
    /// chosen by hand. Written for the build from its callers.
    /// </summary>
    public class ConfigurationResult
    {
        private ConnectionModel model;
        private bool changes;
        private bool lengthManual;

        public ConnectionModel GetModel() => model;

        public void SetModel(ConnectionModel value) => model = value;

        public bool GetChanges() => changes;

        public void SetChanges(bool value) => changes = value;

        public bool IsLengthManual() => lengthManual;

        public void SetLengthManual(bool value) => lengthManual = value;
    }
}
