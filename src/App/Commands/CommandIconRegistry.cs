/*
 * Caches icon ids by name. GetOrRegisterIcon answers from the cache, or else finds the descriptor
 * in the repository and registers its icon with the command system. RegisterAllIcons registers
 * every repository entry not yet cached. Both paths check the same dictionary before adding, so
 * each name is registered at most once per registry.
 */
using System.Collections.Generic;
using TFlex.Command;

namespace App.Commands
{
    internal class CommandIconRegistry
    {
        private readonly Dictionary<string, int> iconIds;
        private readonly IEntityRepository repository;

        public CommandIconRegistry(IEntityRepository repository)
        {
            this.repository = repository;
            iconIds = new Dictionary<string, int>();
        }

        public int GetOrRegisterIcon(string name)
        {
            // Stays 0 when the name is neither cached nor found in the repository; that miss is
            // not cached, so the repository is queried again on the next call.
            var iconId = 0;
            if (iconIds.TryGetValue(name, out int existing))
            {
                iconId = existing;
            }
            else
            {
                FilterDescriptor icon = repository.FindByName(name);
                if (icon != null)
                {
                    var registered = CustomCommand.RegisterAutomenuIcon(icon.Guid, icon.Icon());
                    iconIds.Add(name, registered);
                    iconId = registered;
                }
            }
            return iconId;
        }

        public void RegisterAllIcons()
        {
            foreach (FilterDescriptor icon in repository.GetAll())
            {
                if (!iconIds.ContainsKey(icon.Name))
                {
                    var registered = CustomCommand.RegisterAutomenuIcon(icon.Guid, icon.Icon());
                    iconIds.Add(icon.Name, registered);
                }
            }
        }
    }
}
