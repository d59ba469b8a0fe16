/*
 * Copies the plug-in's selection filter configuration from a Resources folder beside its assembly
 * into a per-user local application data folder whose path includes the host's major version.
 * Activate runs the copy under a static semaphore shared by all instances, logs the start and the
 * finish, and logs any exception instead of passing it on.
 */
using System;
using System.IO;
using System.Reflection;
using NLog;
using App.Commands;
using App.Resources;
using Logging;

namespace App.Selection
{
    internal class PluginFileInstaller : IActivatable
    {
        private readonly NLog.ILogger Logger;
        private static readonly System.Threading.Semaphore CopySemaphore = new System.Threading.Semaphore(1, 1);
        /// <summary>
        /// Built once, when the type is first used, from LocalApplicationData, several string table
        /// parts and the major number of the host version.
        /// </summary>
        private static readonly String TFlex2019ConfigPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            StringTable.GetString179(), StringTable.GetString180() + TFlex.Application.Version.Major.ToString(), StringTable.GetString181(), StringTable.GetString178());

        private static readonly String NewTFlex2019ConfigPath = Path.Combine(TFlex2019ConfigPath, PluginIdentity.PluginName);

        public PluginFileInstaller(ILogger InLogger)
        {
            Logger = InLogger;
        }

        public void Activate()
        {
            try
            {
                Logger.Info("SelectionFilterInitProcess Initialize");
                CopySemaphore.WaitOne();
                CopySelectionFilterConfig();
                Logger.Info(StringTable.GetString173());
                Logger.Info("SelectionFilterInitProcess Initialized");
                // The finally block releases the semaphore on both the success path and the
                // exception path.
                return;
            }
            catch(Exception e)
            {
                LoggerExtensions.LogError(Logger, "SelectionFilterInitProcess.Exception", e);
            }
            finally
            {
                CopySemaphore.Release();
            }
        }

        private string GetSelectionFilterConfigResourcePath()
        {
            // CodeBase is a file URI; its scheme prefix is replaced to form a path for
            // File.Exists. If no file is found there, the method returns an empty path.
            string ex = Assembly.GetAssembly(GetType()).CodeBase.Replace(@"file:///", StringTable.GetString31());
            if (File.Exists(ex))
            {
                string str1 = new FileInfo(ex)?.Directory?.FullName;
                if (str1 == null)
                    str1 = string.Empty;
                string format = "Resources";
                return Path.Combine(str1, format, StringTable.GetString178(), PluginIdentity.PluginName);
            }
            return string.Empty;
        }

        private void CopySelectionFilterConfig()
        {
            var configResourcePath = GetSelectionFilterConfigResourcePath();
            if (!Directory.Exists(TFlex2019ConfigPath))
            {
                Directory.CreateDirectory(TFlex2019ConfigPath);
            }

            // Overwrites any existing copy. An empty source path from the lookup makes File.Copy
            // throw, and Activate logs the exception.
            File.Copy(configResourcePath, NewTFlex2019ConfigPath, true);
        }
    }
}
