using System;
using System.IO;
using System.Linq;
using System.Reflection;
using TFlex;

namespace Plugins
{
    internal class PluginLoader : App.Commands.IRunnable
    {
        public void Run()
        {
            // CodeBase is a URI, so a prefix is stripped to turn it into a file path. If the
            // result is not an existing file, no plugins are loaded.
            string assemblyPath = Assembly.GetExecutingAssembly().CodeBase.Replace(Strings.StringTable.GetFilePrefix(), Strings.StringTable.GetEmptyText());
            if (File.Exists(assemblyPath))
            {
                string text = new FileInfo(assemblyPath)?.Directory?.FullName;
                if (text == null)
                {
                    // With an empty base, Path.Combine yields a relative path, which then resolves
                    // against the process's current directory.
                    text = string.Empty;
                }
                // The format receives the platform's directory separator, so the relative path
                // matches the running OS.
                string path = string.Format(Strings.StringTable.GetPathFormat(), Path.DirectorySeparatorChar);
                (from s in Directory.GetFiles(Path.Combine(text, path, Strings.StringTable.GetFolderName()), Strings.StringTable.GetSearchPattern(), SearchOption.AllDirectories)
                 select s).ToList().ForEach(delegate (string s)
                 {
                     // ForEach stops at the first exception, so a file that fails to load leaves
                     // the later files unloaded.
                     Assembly.LoadFrom(s);
                 });
            }
        }
    }
}
