/*
 * Installs the given provider as the pick service on Validate and tears it down on Reset; through
 * ServiceHandle these run on the first Fetch and on Flush.
 */
using App.Commands;

namespace App.Selection
{
    internal class SettingsSaveTask : IValidatable
    {
        private readonly H.ConfigProviderBase Task;
        public SettingsSaveTask(H.ConfigProviderBase InTask)
        {
            Task = InTask;
        }

        public bool Validate()
        {
            ServiceRegistry.SetPickService(Task);
            return true;
        }

        public void Reset()
        {
            Task.Teardown();
        }
    }
}
