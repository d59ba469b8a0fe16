/*
 * Validation fails until a pick service is registered, which SettingsSaveTask.Validate does; after
 * that it reads one configuration section from the service and returns true.
 */
using App.Commands;
using App.Resources;

namespace App.Selection
{
    public class ConfigurationCheckTask : IValidatable
    {
        public bool Validate()
        {
            if (ServiceRegistry.GetPickService() == null)
                return false;
            ServiceRegistry.GetPickService().GetSection(StringTable.GetString182());
            return true;
        }

        public void Reset()
        {
        }
    }
}
