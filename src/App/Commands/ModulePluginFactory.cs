/*
 * Builds the plug-in's dependency container while the factory is being constructed. The
 * constructor stores the id and name, runs the registry that the derived class supplies, and then
 * creates the resolver. The resolver is built from a fixed list of Ninject modules plus every type
 * carrying CommandMarkerAttribute found in the scanned assemblies. MainPlugin and ContainerPlugin
 * read the resulting pluginContainer from the factory they receive.
 */
using Bootstrap;
using App.Resources;
using App.Selection;
using Ninject.Modules;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace App.Commands
{
    public abstract class ModulePluginFactory : TFlex.PluginFactory
    {
        internal readonly IResolver pluginContainer;

        /// <summary>
        /// Called from this base constructor, so it runs before the derived constructor body; a
        /// null result skips the registry step.
        /// </summary>
        protected abstract IRunnable CreateRegistry();

        private readonly Guid id;
        private readonly string name;

        public override Guid ID { get { return id; } }

        public override string Name { get { return name; } }

        protected ModulePluginFactory(Guid id, string name)
        {
            this.id = id;
            this.name = name;
            // Runs before the container is built. Each access to Registry calls CreateRegistry
            // again.
            Registry?.Run();
            // ToArray forces the lazy module list, so assembly scanning, and any exception it
            // throws, happens inside this constructor.
            pluginContainer = KernelResolver.Create(CreateModules().ToArray());
        }

        private IRunnable Registry
        {
            get { return CreateRegistry(); }
        }

        private IEnumerable<INinjectModule> CreateModules()
        {
            yield return new BindingModule();
            yield return new global::Storage.StoreModule();
            yield return new global::App.Events.BindingModule();
            yield return new global::Licensing.LicenseModule();
            yield return new global::Profiles.ProfileBindingModule();
            yield return new global::Bindings.BindingModule();
            yield return new global::App.Storage.StoreModule();
            yield return new global::AppBootstrap.FavoritesNinjectModule();
            yield return new global::WELBETOR.RalreRio.Core.MaterialsModule();
            yield return new global::App.Parameters.ServiceModule();
            yield return new global::App.Geometry.FragmentBindingModule();
            yield return new global::Factories.ServiceBindingModule();
            yield return new global::App.Pipeline.ServiceBindingModule();
            yield return new global::App.Fragments.SingletonBindingModule();
            yield return new global::ModelOperations.ServiceBindingModule();
            yield return new D.StartupBindingModule();
            yield return new global::App.Core.BindingModule();
            // Attributed modules are added after the fixed ones and before LoggingModule, which is
            // always last.
            foreach (var n in FindAttributedModules()) yield return n;
            yield return new global::Logging.LoggingModule();
        }

        private IEnumerable<INinjectModule> FindAttributedModules()
        {
            // The plug-in's own assembly and the assemblies already loaded with the prefixed name are
            // scanned; libraries loaded later are not found.
            foreach (var item in AppDomain.CurrentDomain.GetAssemblies().Where(x => x == GetType().Assembly || x.GetName().Name.StartsWith(StringTable.GetString155())))
            {
                Type[] types;
                try
                {
                    types = item.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    TFlex.Log.ForceWrite(TFlex.Log.Severity.Error, StringTable.GetString157(), item.GetName().Name);
                    if (e.LoaderExceptions != null)
                    {
                        foreach (var ex in e.LoaderExceptions)
                        {
                            TFlex.Log.ForceWrite(TFlex.Log.Severity.Error, StringTable.GetString158(), ex?.Message ?? StringTable.GetString159());
                        }
                    }
                    // A library whose types cannot all load aborts container construction after
                    // its loader errors are logged. The plug-in's own assembly also holds the parts'
                    // WPF classes, which do not load where WPF is missing (Mono): its other types are scanned.
                    if (item != GetType().Assembly) throw;
                    // Null entries are the types that failed to load; only the types that did load
                    // are scanned.
                    types = e.Types.Where(x => x != null).ToArray();
                }
                // A type is matched on the exact attribute type, so attributes derived from
                // CommandMarkerAttribute do not count.
                foreach (var module in types.Where(x => x.CustomAttributes.Any(attribute => attribute.AttributeType == typeof(CommandMarkerAttribute))))
                {
                    // Activator needs a public parameterless constructor. Marked types that are
                    // not INinjectModule are skipped.
                    if (Activator.CreateInstance(module) is INinjectModule instance)
                    {
                        yield return instance;
                    }
                }
            }
        }
    }
}
