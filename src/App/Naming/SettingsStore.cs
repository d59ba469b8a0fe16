/*
 * Loads and saves the saved-path settings as JSON in a file at the fixed path AppPaths.h. GetItem
 * deserialises that file when it exists. If the file is missing, holds null, or reading throws
 * (which is logged), it instead returns new settings whose SavedPath is the default folder
 * AppPaths.H. SetItem creates that default folder when needed and then overwrites the file. Its
 * errors are only logged, so a caller cannot tell whether the save succeeded. GetLibrary and
 * SaveLibrary are aliases of the two.
 */
using App.Text.Railings;
using c;
using System;
using System.IO;
using Newtonsoft.Json;
using cm = Logging.LoggerExtensions;

namespace App.Naming
{
    internal class SettingsStore : IPathProvider
    {

        private readonly NLog.ILogger logger;

        public SettingsStore(NLog.ILogger logger)
        {
            this.logger = logger;
        }

        public SavedPathSettings GetItem()
        {
            try
            {
                logger.Debug(StringTable.GetString909());
                if (File.Exists(global::A.AppPaths.h))
                {
                    // FileShare.Read lets other readers open the file while it is being read here.
                    using (var fs = File.Open(global::A.AppPaths.h, FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (var sr = new StreamReader(fs))
                    using (var reader = new JsonTextReader(sr))
                    {
                        // Newtonsoft returns null for empty content or a JSON null; in that case
                        // the default settings below are returned.
                        var deserialized = new JsonSerializer().Deserialize<SavedPathSettings>(reader);
                        if (deserialized != null)
                        {
                            logger.Debug(StringTable.GetString910());
                            return deserialized;
                        }
                    }
                }
                // Reached when the file is missing or holds null; execution falls through to the
                // defaults below.
                logger.Debug(StringTable.GetString910());
            }
            catch (Exception ex)
            {
                // Malformed JSON or an I/O error is logged and not rethrown, so the caller still
                // gets default settings.
                cm.A(logger, StringTable.GetString911(), ex);
            }
            var settings = new SavedPathSettings();

            // По умолчанию
            settings.SavedPath = global::A.AppPaths.H;

            return settings;
        }

        public void SetItem(SavedPathSettings settings)
        {
            try
            {
                logger.Debug(StringTable.GetString912());

                // The default folder is created before writing even when the settings carry
                // another path.
                if (!Directory.Exists(global::A.AppPaths.H))
                {
                    Directory.CreateDirectory(global::A.AppPaths.H);
                }

                // FileMode.Create replaces any existing file, so the previous settings are lost if
                // serialisation fails partway.
                using (var fs = File.Open(global::A.AppPaths.h, FileMode.Create, FileAccess.Write, FileShare.Read))
                using (var sr = new StreamWriter(fs))
                using (var writer = new JsonTextWriter(sr))
                {
                    new JsonSerializer().Serialize(writer, settings);
                }
                logger.Debug(StringTable.GetString913());
            }
            catch (Exception ex)
            {
                // The exception is swallowed after logging; SetItem returns normally either way.
                cm.A(logger, StringTable.GetString914(), ex);
            }
        }
    
        public SavedPathSettings GetLibrary() => GetItem();

        public void SaveLibrary(SavedPathSettings settings) => SetItem(settings);
}
}
