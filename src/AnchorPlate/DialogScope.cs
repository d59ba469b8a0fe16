using System;
using Configuration;

namespace AnchorPlate
{
    /// <summary>
    /// One showing of a registered dialog window: the window's settings are
    /// handed to it by name (SetParameter), it is shown (ShowDialog) and its result read (GetResult); the window goes
    /// away with the scope. Without a window of that kind, nothing is shown.
    /// </summary>
    public sealed class DialogScope<T> : IDisposable where T : class
    {
        private readonly IDialogHost<T> host;

        public DialogScope(IDialogHost<T> host)
        {
            this.host = host;
        }

        public void SetParameter(string name, object value) => host?.ApplySetting(name, value);

        public bool? ShowDialog() => host?.ShowDialog();

        public T GetResult() => host?.GetConfigurationResult();

        public void Dispose() => host?.Dispose();
    }
}
