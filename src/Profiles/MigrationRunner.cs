/*
 * Runs each registered migration not yet in the applied log over a list of profiles, and reports
 * through the bool whether the result should replace the input. Each migration receives the
 * previous one's output. If one throws, the input array is returned with false and nothing is
 * recorded. Labels are appended to the log only after all migrations succeed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProfileEntry = Status.SteelSection;
using Logging;
using NLog;
using Text;

namespace Profiles
{
    /// <summary>
    /// Реализация сервиса применения миграций к загруженному списку профилей (AppService).
    /// Миграции не удаляются: в каждом запуске проверяются все миграции из реестра; по имени пропускаются
    /// уже применённые, остальные выполняются по порядку, имена успешно выполненных добавляются в журнал
    /// применённых миграций.
    /// </summary>
    internal class MigrationRunner : IConditionalFilter
    {
        private readonly IEnumerable<IFilterableSource> _migrations;
        private readonly ILogger       _logger;
        private readonly ITaggable _appliedLog;

        /// <summary>
        /// Создаёт сервис.
        /// </summary>
        /// <param name="migrations">Все миграции (все реализации IFilterableSource).</param>
        /// <param name="logger">Логгер.</param>
        /// <param name="appliedLog">Историк примененных миграций.</param>
        public MigrationRunner(IEnumerable<IFilterableSource> migrations, ILogger logger, ITaggable appliedLog)
        {
            // A null sequence becomes empty, and with no migrations every call returns false.
            _migrations = migrations ?? Enumerable.Empty<IFilterableSource>();
            _logger       = logger;
            _appliedLog       = appliedLog;
        }

        /// <inheritdoc />
        public bool TryFilter(IEnumerable<ProfileEntry> source, out IEnumerable<ProfileEntry> result)
        {
            var profiles = (source ?? Array.Empty<ProfileEntry>()).ToArray();
            _logger.Info(StringTable.GetText32(), profiles.Length);

            if (!profiles.Any())
            {
                _logger.Info(StringTable.GetText33());
                result = profiles;
                return false;
            }

            var appliedMigrationNames = _appliedLog.Tags();

            // Applied names are matched against Label, so the log's comparer decides case. Order
            // is by LastUpdated, then by Label ignoring case: two migrations with the same date,
            // labelled "b" and "A", run as "A" then "b".
            var migrationsToApply = _migrations
                                    .Where(_ => _ != null)
                                    .Where(_ => !appliedMigrationNames.Contains(_.Label))
                                    .OrderBy(_ => _.LastUpdated)
                                    .ThenBy(_ => _.Label, StringComparer.OrdinalIgnoreCase)
                                    .ToArray();

            if (!migrationsToApply.Any())
            {
                _logger.Info(StringTable.GetText34());
                result = profiles;
                return false;
            }

            _logger.Info(StringTable.GetText35(), migrationsToApply.Length);

            var workingProfiles = profiles;
            var appliedInRun    = new List<IFilterableSource>();
            foreach (var migration in migrationsToApply)
            {
                try
                {
                    _logger.Info(StringTable.GetText36(), migration.Label, migration.LastUpdated);

                    // ToArray forces a lazy Filter to run here, inside the try, so its exceptions
                    // are caught for this migration rather than surfacing later.
                    workingProfiles = migration.Filter(workingProfiles).ToArray();
                    appliedInRun.Add(migration);

                    _logger.Info(StringTable.GetText37(), migration.Label);
                }
                catch (Exception exception)
                {
                    _logger.LogError(StringTable.GetText38() + migration.Label + StringTable.GetText39(), exception);
                    _logger.Info(StringTable.GetText40());
                    // Migrations that already ran in this loop are not recorded either, so all of
                    // them are attempted again on the next call.
                    result = profiles;
                    return false;
                }
            }

            var namesToPersist = appliedInRun.Where(_ => _ != null).Select(_ => _.Label)
                                             .Where(_ => !string.IsNullOrWhiteSpace(_)).ToArray();
            if (namesToPersist.Length > 0)
            {
                // This write has no try here, and AppliedMigrationLog rethrows write errors, so
                // such a failure reaches the caller of TryFilter instead of returning false.
                _appliedLog.Tags(namesToPersist);
                _logger.Info(StringTable.GetText41(), namesToPersist.Length);
            }
            else
            {
                _logger.Info(StringTable.GetText42());
                // If every label that ran is blank, nothing can be recorded, so the input is
                // returned with false even though migrations ran.
                result = profiles;
                return false;
            }

            result = workingProfiles;
            return true;
        }
    }
}
