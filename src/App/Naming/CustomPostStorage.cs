using System;
using System.IO;
using App.Text.Railings;

namespace App.Naming
{
    /// <summary>
    /// Saves a custom post: the template document chosen in the custom-post window copied into the library folder under
    /// the name given (a name already taken there is refused with a LocalizedException, as the caller expects), the new
    /// post given a GUID, registered (PostRegistry) and kept in the plug-in's settings section beside the posts saved
    /// before, where the plug-in reads them at its next start.
    /// </summary>
    internal class CustomPostStorage
    {
        public Guid Save(string rootPath, string templatePath, string name)
        {
            string target = Path.Combine(rootPath, name + Path.GetExtension(templatePath));
            if (File.Exists(target))
                throw new LocalizedException(global::Localization.Messages.GetSaveConflictText());
            Directory.CreateDirectory(rootPath);
            File.Copy(templatePath, target);
            Guid guid = Guid.NewGuid();
            PostRegistry.Register(guid);
            E.SettingsProvider.A().a().AddValue(global::Localization.SettingKeys.GetPluginName(), global::Localization.SettingKeys.GetPostGuidsKey(), guid.ToString());
            return guid;
        }
    }
}
