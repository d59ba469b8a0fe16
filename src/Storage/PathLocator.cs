/*
 * Builds the product's file-system locations once, when the class is first touched. Per-user
 * folders go under the local application data folder and machine-wide folders under the common
 * application data folder, while an install subfolder sits beside the running assembly with a key
 * file inside it. Every name segment comes from StringDecoder. Fields initialize in declaration
 * order. The install-folder and key-file checks can throw during type initialization, which makes
 * the first access to any member fail with a TypeInitializationException.
 */
using System;
using System.IO;
using System.Reflection;

namespace Storage
{
    public static class PathLocator
    {
        /// <summary>
        /// Takes the assembly's CodeBase, swaps one decoded prefix for another and treats the
        /// result as a file path. If that file exists, it returns the file's directory joined with
        /// a formatted separator segment and a subfolder name. It throws when that joined folder is
        /// missing and returns an empty string when the file is not found.
        /// </summary>
        private static string GetInstallFolder()
        {
            var location = Assembly.GetExecutingAssembly().CodeBase.Replace(Strings.StringDecoder.GetPrefixToStrip(), Strings.StringDecoder.GetPrefixReplacement());

            if (File.Exists(location))
            {
                // Directory is null for a file at a volume root, and the fallback keeps folder
                // non-null so the Path.Combine below does not throw.
                string folder = new FileInfo(location)?.Directory?.FullName ?? string.Empty;

                // The format string receives the platform separator character, which is a
                // backslash on Windows and a slash elsewhere.
                string sub = string.Format(Strings.StringDecoder.GetSeparatorFormat(), Path.DirectorySeparatorChar);

                string path = Path.Combine(folder, sub, Strings.StringDecoder.GetSubfolderName());

                if (!Directory.Exists(path))
                {
                    throw new DirectoryNotFoundException(Strings.StringDecoder.GetMissingFolderMessage());
                }

                return path;
            }

            return string.Empty;
        }

        /// <summary>
        /// Joins InstallFolder and KeyFileName, so both fields must already be set. It throws
        /// FileNotFoundException carrying the path when the file is absent. With an empty
        /// InstallFolder the result is just the file name, which File.Exists resolves against the
        /// current directory.
        /// </summary>
        private static string GetKeyFilePath()
        {
            string path = Path.Combine(InstallFolder, KeyFileName);

            if (!File.Exists(path))
            {
                throw new FileNotFoundException(Strings.StringDecoder.GetMissingFileMessage(), path);
            }
            return path;
        }

        /// <summary>
        /// This root segment is shared by the Local and Common trees below. Static fields
        /// initialize top to bottom, so each field may only use fields declared above it.
        /// </summary>
        private static readonly string ProductName = Strings.StringDecoder.GetProductName();
        /// <summary>
        /// This is the per-user tree under LocalApplicationData. These fields are only strings, and
        /// nothing here creates the folders.
        /// </summary>
        public static readonly string LocalProductRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ProductName);
        public static readonly string LocalCacheFolder = Path.Combine(LocalProductRoot, Strings.StringDecoder.GetCacheName());
        public static readonly string LocalLogsFolder = Path.Combine(LocalProductRoot, Strings.StringDecoder.GetLogsName());
        public static readonly string LocalLogFile = Path.Combine(LocalLogsFolder, Strings.StringDecoder.GetLogName());
        /// <summary>
        /// This is the machine-wide tree under CommonApplicationData.
        /// </summary>
        public static readonly string CommonProductRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ProductName);
        public static readonly string CommonDataFolder = Path.Combine(CommonProductRoot, Strings.StringDecoder.GetCommonFolderName());
        public static readonly string CommonPluginsFolder = Path.Combine(CommonDataFolder, Strings.StringDecoder.GetPluginsName());
        public static readonly string CommonModulesFolder = Path.Combine(CommonDataFolder, Strings.StringDecoder.GetModulesName());
        public static readonly string CommonConfigFolder = Path.Combine(CommonDataFolder, Strings.StringDecoder.GetConfigName());
        /// <summary>
        /// This path is two segments deep: an updates name, then its subfolder name.
        /// </summary>
        public static readonly string CommonUpdatesFolder = Path.Combine(CommonProductRoot, Strings.StringDecoder.GetUpdatesName(), Strings.StringDecoder.GetUpdatesSubName());
        public static readonly string LocalLibraryFolder = Path.Combine(LocalProductRoot, Strings.StringDecoder.GetLibraryName());
        public static readonly string LocalLibraryBinFolder = Path.Combine(LocalLibraryFolder, Strings.StringDecoder.GetLibraryBinName());
        public static readonly string CommonTempFolder = Path.Combine(CommonProductRoot, Strings.StringDecoder.GetTempName());
        public static readonly string LocalTempFolder = Path.Combine(LocalProductRoot, Strings.StringDecoder.GetTempName());
        /// <summary>
        /// Reuses the library bin name, but under the temp folder rather than the library folder.
        /// </summary>
        public static readonly string LocalTempSubfolder = Path.Combine(LocalTempFolder, Strings.StringDecoder.GetLibraryBinName());
        public static readonly string LocalStateFolder = Path.Combine(LocalProductRoot, Strings.StringDecoder.GetStateName());
        public static readonly string CommonDocsFolder = Path.Combine(CommonDataFolder, Strings.StringDecoder.GetDocsName());
        public static readonly string CommonResourcesFolder = Path.Combine(CommonDataFolder, Strings.StringDecoder.GetResourcesName());
        public static readonly string CommonCacheFolder = Path.Combine(CommonDataFolder, Strings.StringDecoder.GetCacheSubName());
        public static readonly string CommonBackupFolder = Path.Combine(CommonDataFolder, Strings.StringDecoder.GetBackupName());

        private static readonly string KeyFileName = Strings.StringDecoder.GetKeyFileName();

        /// <summary>
        /// Must come after KeyFileName and before KeyFilePath, because GetKeyFilePath reads both
        /// fields and would see null if they were declared later.
        /// </summary>
        public static readonly string InstallFolder = GetInstallFolder();

        public static readonly string KeyFilePath = GetKeyFilePath();
    }
}
