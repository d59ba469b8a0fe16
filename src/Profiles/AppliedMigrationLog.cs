/*
 * Stores applied migration names in a text file, one per line, at a path fixed once when the type
 * initializes. The parameterless Tags reads the names back as a case-insensitive set for
 * MigrationRunner, and the overload taking names appends to the file.
 */
using NLog;
using System;
using A;
using Logging;
using Text;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Profiles
{
    internal class AppliedMigrationLog : ITaggable
    {
        private static readonly string LogFilePath = Path.Combine(AppPaths.b, StringTable.GetText31());
        private readonly ILogger       _logger;

        public AppliedMigrationLog(ILogger logger)
        {
            _logger = logger;
        }

        public ISet<string> Tags()
        {
            try
            {
                if (!File.Exists(LogFilePath))
                {
                    _logger.Info(StringTable.GetText26());
                    
                    return new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                }

                // Each line is trimmed and blank lines are dropped, and the comparer merges names
                // that differ only in case, so "Abc" and "ABC" in the file count once.
                var fromFile = new HashSet<string>(File.ReadAllLines(LogFilePath).Select(_ => _?.Trim()).Where(_ => !string.IsNullOrWhiteSpace(_)),
                    StringComparer.OrdinalIgnoreCase);
                _logger.Info(StringTable.GetText27(), fromFile.Count);

                return fromFile;
            }
            catch (Exception exception)
            {
                _logger.LogError(StringTable.GetText28(), exception);
                // An unreadable file yields an empty set, which leaves every registered migration
                // pending for MigrationRunner.
                return new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            }
        }

        public void Tags(IEnumerable<string> migrationNames)
        {
            var names = migrationNames?.ToArray() ?? Array.Empty<string>();
            if (names.Length == 0)
            {
                return;
            }

            try
            {
                if (!Directory.Exists(AppPaths.b))
                {
                    Directory.CreateDirectory(AppPaths.b);
                }

                // AppendAllLines creates the file if it is absent and keeps earlier entries; the
                // rethrow below makes a failed write reach the caller.
                File.AppendAllLines(LogFilePath, names);
                _logger.Info(StringTable.GetText29(), names.Length);
            }
            catch (Exception exception)
            {
                _logger.LogError(StringTable.GetText30(), exception);
                throw;
            }
        }
    }
}
