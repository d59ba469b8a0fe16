/*
 * Loads the full profile list: the required base file read as a BSON array, followed by optional
 * entries read as JSON. Only the JSON entries pass through the migration runner. When the runner
 * reports a change, they are written back through the list observer. A missing base file throws,
 * while a missing folder or JSON file just adds nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using A;
using Storage;
using Logging;
using ProfileEntry = Status.SteelSection;
using Newtonsoft.Json;
using NLog;
using Text;

namespace Profiles
{
    internal class ProfileLoader : IItemSource<ProfileEntry>
    {
        private readonly string    _originalFilePath, _dataFolder, _customFilePath, _bsonFilePath;
        private readonly ILogger   _logger;
        private readonly IConditionalFilter _migrationRunner;
        private readonly IListObserver<ProfileEntry>   _saver;

        public ProfileLoader(string originalFilePath, ILogger logger, IConditionalFilter migrationRunner, IListObserver<ProfileEntry> saver)
        {
            _originalFilePath = originalFilePath;
            _logger = logger;
            _migrationRunner = migrationRunner;
            _saver = saver;
            _dataFolder = AppPaths.b;
            _customFilePath = AppPaths.C;
            _bsonFilePath = AppPaths.E;
        }

        /// <summary>
        /// Same as the public constructor, but the folder and file paths are passed in instead of
        /// being read from AppPaths.
        /// </summary>
        internal ProfileLoader(string originalFilePath, ILogger logger, IConditionalFilter migrationRunner, IListObserver<ProfileEntry> saver, string customDataFolder, string customJsonFilePath, string customBsonFilePath)
        {
            _originalFilePath = originalFilePath;
            _logger = logger;
            _migrationRunner = migrationRunner;
            _saver = saver;
            _dataFolder = customDataFolder;
            _customFilePath = customJsonFilePath;
            _bsonFilePath = customBsonFilePath;
        }

        public IEnumerable<ProfileEntry> GetItems()
        {
            _logger.Info(StringTable.GetText6());

            // The base file is mandatory: if it is missing, loading stops with
            // FileNotFoundException rather than returning an empty list.
            if (!File.Exists(_originalFilePath))
            {
                throw new FileNotFoundException($"{StringTable.GetText7()}{_originalFilePath}{StringTable.GetText8()}");
            }

            // Base entries come first and JSON entries after. The result is materialized, so
            // enumerating it later does not reread the files.
            var result = LoadOriginalProfiles().ToArray().Concat(LoadCustomProfiles()).ToArray();
            _logger.Info(string.Format(StringTable.GetText9(), result.Length));

            return result;
        }

        private IEnumerable<ProfileEntry> LoadOriginalProfiles()
        {
            _logger.Debug(StringTable.GetText10());
            
            using (var streamReader   = new FileStream(_originalFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var bsonDataReader = new Newtonsoft.Json.Bson.BsonDataReader(streamReader))
            {
                // The BSON root is a list, and the reader must be told so beforehand, since BSON
                // otherwise expects a document at the root.
                bsonDataReader.ReadRootValueAsArray = true;

                JsonSerializer jsonSerializer = new StoreJsonSerializer();

                var result = jsonSerializer.Deserialize<List<ProfileEntry>>(bsonDataReader);
                _logger.Debug(StringTable.GetText11());

                return result;
            }
        }

        private IEnumerable<ProfileEntry> LoadCustomProfiles()
        {
            _logger.Debug(StringTable.GetText16());
            // A missing folder or file is not an error: it is logged at Debug level and
            // contributes no entries.
            if (!Directory.Exists(_dataFolder))
            {
                _logger.Debug($"{StringTable.GetText17()}{_dataFolder}");
                return Array.Empty<ProfileEntry>();
            }

            if (!File.Exists(_customFilePath))
            {
                _logger.Debug($"{StringTable.GetText18()}{_customFilePath}");
                return Array.Empty<ProfileEntry>();
            }

            List<ProfileEntry> customProfiles;
            using (var streamReader = new FileStream(_customFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var textReader   = new StreamReader(streamReader))
            using (var jsonReader   = new JsonTextReader(textReader))
            {
                JsonSerializer jsonSerializer = new StoreJsonSerializer();
            
                // A JSON null deserializes to null and is replaced by an empty list, so the count
                // check below works.
                customProfiles = jsonSerializer.Deserialize<List<ProfileEntry>>(jsonReader) ??
                                 new List<ProfileEntry>();
            }
            _logger.Debug(StringTable.GetText19());
            
            // An empty list skips the runner, so the applied log is neither read nor written.
            if (customProfiles.Count == 0)
            {
                return customProfiles;
            }

            _logger.Info(StringTable.GetText20());
            // The bool decides whether to save: false means the returned sequence is used as
            // loaded, and true means migrations changed it.
            var migrationApplied = _migrationRunner.TryFilter(customProfiles, out var migratedProfiles);
            var orderedProfiles  = migratedProfiles.ToArray();
            _logger.Info(StringTable.GetText21(), orderedProfiles.Length);

            if (!migrationApplied)
            {
                return orderedProfiles;
            }

            try
            {
                _logger.Info(StringTable.GetText22());
                // The migrated entries are written back through the list observer. If an exception
                // is thrown here, the list as deserialized is returned instead of orderedProfiles.
                _saver.OnChanged(orderedProfiles);
                _logger.Info(StringTable.GetText23());
                return orderedProfiles;
            }
            catch (Exception exception)
            {
                _logger.LogError(StringTable.GetText24(), exception);
                // OnChanged catches its own errors, so this path is reached only for exceptions thrown
                // outside OnChanged.
                return customProfiles;
            }
        }
    }
}
