/*
 * Overwrites the JSON file at AppPaths.C with only the FromFile entries. A one-slot semaphore lets
 * one save write at a time. Errors inside the write are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using A;
using Storage;
using Logging;
using ProfileEntry = Status.SteelSection;
using EntryType = Status.StatusCode;
using Newtonsoft.Json;
using NLog;
using Text;

namespace Profiles
{
    internal class ProfileSaver : IListObserver<ProfileEntry>
    {
        private readonly          ILogger _logger;
        /// <summary>
        /// With an initial and maximum count of 1, only one OnChanged call at a time passes
        /// WaitOne.
        /// </summary>
        private readonly Semaphore _semaphore = new Semaphore(1, 1);

        public ProfileSaver(ILogger logger)
        {
            _logger = logger;
        }

        public void OnChanged(IEnumerable<ProfileEntry> entries)
        {
            try
            {
                _logger.Info(StringTable.GetText0());

                var stopwatch = new System.Diagnostics.Stopwatch();
                stopwatch.Start();
                // The stopwatch starts before the wait, so the logged time includes any time spent
                // queued behind another save.
                _semaphore.WaitOne();
                if (!Directory.Exists(AppPaths.b))
                {
                    _logger.Debug(StringTable.GetText1() + AppPaths.b);
                    Directory.CreateDirectory(AppPaths.b);
                    _logger.Debug(StringTable.GetText2() + AppPaths.b);
                }

                // FileMode.Create below truncates the file, so these entries replace its contents.
                // With none, an empty array is written.
                var profiles =
                    entries.Where(_ => _.Description.Type == EntryType.FromFile).ToArray();
                _logger.Debug(string.Format(StringTable.GetText3(), profiles.Length));

                using (var fileStream =
                       new FileStream(AppPaths.C, FileMode.Create, FileAccess.Write, FileShare.None))
                using (var streamWriter = new StreamWriter(fileStream))
                using (var writer       = new JsonTextWriter(streamWriter))
                {
                    JsonSerializer jsonSerializer = new StoreJsonSerializer();

                    jsonSerializer.Serialize(writer, profiles);
                }

                stopwatch.Stop();
                _logger.Info(StringTable.GetText4(), stopwatch.Elapsed);
            }
            catch (Exception exception)
            {
                // Callers see a failed save only in the log, because the exception is not
                // rethrown.
                _logger.LogError(StringTable.GetText5(), exception);
            }
            finally
            {
                _semaphore.Release();
            }
        }
    }
}
