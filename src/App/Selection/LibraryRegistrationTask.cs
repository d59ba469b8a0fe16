/*
 * Makes sure the application's library list holds a configuration with a fixed name whose path
 * comes from plugin settings. An existing entry with that name and the same path is left alone. An
 * entry with that name but a different path is closed and replaced by a new one. A static
 * semaphore with one slot makes Validate calls from all instances in the process run one at a
 * time. Any exception is logged and reported as false.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;

using TFlex;

using NLog;

using App.Commands;
using App.Resources;

namespace App.Selection
{
    using Logging;

    /// <summary>
    /// Добавляет библиотеку моделей металлопроката в список доступных библиотек.
    /// </summary>
    internal class LibraryRegistrationTask : IValidatable
    {
        private readonly ILogger _logger;

        public LibraryRegistrationTask(ILogger logger) {
            _logger = logger;
        }
        
        public bool Validate() {
            try
            {
                _semaphore.WaitOne();

                _logger.Debug("Подготовка к добавлению библиотеки моделей металлопроката хранилища данных.");

                // The expected library path is read on every call, so a changed setting is picked
                // up the next time Validate runs.
                string path = global::A.PluginSettings.LibraryPath;


                // Names are compared without regard to case. The path comparison below is exact
                // and case-sensitive, so "C:\Lib" against "c:\lib" counts as a mismatch and leads
                // to close and re-add.
                TFlex.LibraryConfiguration configuration = Application.LibraryConfigurations.FirstOrDefault(b => b.Name.ToLower() == _libraryName.ToLower());

                if (configuration != null)
                {
                    if (configuration.Path == path)
                    {
                        _logger.Debug("Библиотека добавлена ранее.");
                        return true;
                    }
                    else
                    {
                        _logger.Debug("Библиотека не прошла проверку. Путь: {0}", configuration.Path);
                        _logger.Debug("Закрытие библиотеки.");
                        Application.LibraryConfigurations.Close(configuration);
                        _logger.Debug("Библиотека закрыта.");
                    }
                }

                // This point is reached when no entry had the name, or after a mismatched entry
                // has been closed.
                Application.LibraryConfigurations.Add(new LibraryConfiguration(_libraryName, path));
                _logger.Debug("Библиотека добавлена.");
                return true;
            }
            catch (Exception e) {
                // The exception is logged with a string-table message and not rethrown. Returning
                // false tells the caller this step failed.
                LoggerExtensions.LogError(
                    _logger,
                    StringTable.GetString190(),
                    e
                );
                return false;
            }
            finally {
                // Runs on every exit path, the early return for an existing library included, so
                // the slot is handed back.
                _semaphore.Release();
            }
        }

        public void Reset() { }

        /// <summary>
        /// Семафор, позволяющий предотвратить гонки.
        /// </summary>
        private static readonly Semaphore _semaphore = new Semaphore(1,1);

        /// <summary>
        /// Имя библиотеки, которая будет добавлена в список доступных библиотек.
        /// </summary>
        private static readonly string _libraryName = StringTable.GetString14();
    }

}
