namespace Configuration
{
    /// <summary>
    /// A modal window that configures a result of type T (041's configuration window): its caller hands it settings by
    /// name, shows it and reads back the result.
    /// </summary>
    public interface IDialogHost<T> : System.IDisposable
    {
        void ApplySetting(string name, object value);

        object FindNamedResource(string name);

        void SetConfigurationResults(T[] configurationResults);

        T GetConfigurationResult();

        bool? ShowDialog();
    }
}
