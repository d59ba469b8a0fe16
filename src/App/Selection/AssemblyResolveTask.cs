/*
 * Validate subscribes ResolveAssembly to AppDomain.AssemblyResolve and reports success. Reset does
 * not unsubscribe, so each Validate call adds another handler. When the runtime cannot bind a
 * name, the handler first returns an already loaded assembly with exactly the same full name.
 * Otherwise it looks for a DLL named after the simple name, first in the folder of this assembly
 * and then in the application system path. Requests for satellite resource assemblies are
 * declined.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

using TFlex;

using App.Commands;

namespace App.Selection
{
    /// <summary>
    /// Выполняет разрешение ссылок на сборки.
    /// </summary>
    internal class AssemblyResolveTask : IValidatable
    {
        public bool Validate() {
            // Event subscriptions accumulate, so repeated calls make the runtime invoke this
            // handler once per subscription.
            AppDomain.CurrentDomain.AssemblyResolve += ResolveAssembly;
            return true;
        }

        public void Reset() { }

        /// <summary>
        /// Выполняет разрешение ссылок на сборки.
        /// </summary>
        private Assembly ResolveAssembly(object sender, ResolveEventArgs args) {
            FileInfo assemblyFile = new FileInfo(GetType().Assembly.Location);
            DirectoryInfo dir = assemblyFile.Directory;
            
            Assembly result = null;

            if (!string.IsNullOrEmpty(args.Name))
            {
                var args_list = Regex.Split(args.Name, ", ");
                if (args_list.Length > 0)
                {
                    foreach (var w in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        if (w.FullName == args.Name)
                        {
                            result = w;
                            break;
                        }
                    }

                    if (result == null)
                    {
                        string name_assembly = args_list[0];
                        // Returning null for resource assemblies lets the runtime fall back to
                        // default resources without any probing of files.
                        if (name_assembly.EndsWith(".resources"))
                        {
                            return null;
                        }

                        // The extension check ignores case and surrounding spaces. For example,
                        // "Foo" becomes "Foo.dll", while "Foo.DLL" is left unchanged.
                        if (!name_assembly.ToLower().Trim().EndsWith(".dll"))
                        {
                            name_assembly += ".dll";
                        }

                        string path = Path.Combine(dir.FullName, name_assembly);
                        if (File.Exists(path))
                        {
                            result = Assembly.LoadFrom(path);
                        }
                        else
                        {
                            // The system path is probed only when the assembly's own folder has no
                            // such file.
                            path = Path.Combine(Application.SystemPath, name_assembly);
                            if (File.Exists(path))
                            {
                                result = Assembly.LoadFrom(path);
                            }
                        }
                    }
                }
            }
            // Null tells the runtime that this handler could not resolve the name.
            return result;
        }
    }
}
