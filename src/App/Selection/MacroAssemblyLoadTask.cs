/*
 * Registers two fixed DLL file names from this plugin's folder with the application as indirect
 * macro assemblies. The folder comes from this assembly's CodeBase with the file URI prefix
 * removed. If that path does not exist, nothing is registered and a warning is logged, but
 * Validate still returns true. Calls are serialized by a static semaphore of its own, and
 * exceptions are logged and reported as false.
 */
using System;
using System.IO;
using System.Threading;
using System.Reflection;

using TFlex;
using NLog;

using App.Commands;
using App.Resources;

namespace App.Selection
{
    using Logging;

    /// <summary>
    /// Добавляет сборки интеграций в список доступных сборок.
    /// </summary>
    internal class MacroAssemblyLoadTask : IValidatable
    {
        private readonly ILogger _logger;

        public MacroAssemblyLoadTask(ILogger logger) {
            _logger = logger;
        }
        
        public bool Validate() {
            try
            {
                _semaphore.WaitOne();

                _logger.Debug("Подготовка к добавлению сборки с интеграциями в специфический функционал TFlex.");

                // Добавляем сборку с объектами интеграции
                var assemblyPath = Assembly.GetAssembly(GetType()).CodeBase.Replace("file:///", string.Empty);

                if (File.Exists(assemblyPath))
                {
                    // If there is no directory, the empty fallback makes Path.Combine return the
                    // bare file name, for example "X.dll".
                    var pluginFolder = new FileInfo(assemblyPath)?.Directory?.FullName ?? string.Empty;

                    foreach (var fileName in _assemblies)
                    {
                        // Each file name is combined with the folder and passed on without
                        // checking that the file exists.
                        Application.AddMacrosIndirectAssembly(Path.Combine(pluginFolder, fileName));
                    }
                }
                else
                {
                    _logger.Warn("Файл сборки " + assemblyPath + " не найден.");
                }

                // This message is logged even after the warning branch, where nothing was
                // registered.
                _logger.Debug("Сборка хранилища данных добавлена в список доступных сборок.");
                return true;
            }
            catch (Exception e) {
                LoggerExtensions.LogError(
                    _logger,
                    StringTable.GetString195(),
                    e
                );
                return false;
            }
            finally {
                _semaphore.Release();
            }
        }

        public void Reset() { }

        /// <summary>
        /// Семафор, позволяющий предотвратить гонки.
        /// </summary>
        private static readonly Semaphore _semaphore = new Semaphore(1,1);

        /// <summary>
        /// Названия файлов, которые нужно добавить в специфический ф-нал TFlex.
        /// </summary>
        private static readonly string[] _assemblies = new[] {
            
            "WELBETOR.RalreRio.Beams.dll",
            "WELBETOR.RalreRio.Plugins.Core.dll"
        };
    }
}
