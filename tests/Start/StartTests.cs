using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using App.Commands;
using App.Selection;
using Bootstrap;
using Ninject.Modules;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using Xunit;

namespace SteelPlugin.Tests.Start
{
    /// <summary>A host as a sub-plug-in gives one: one command in the first menu and ribbon group.</summary>
    public class RecordingHost : ApplicationModule
    {
        public const int CommandId = 4711;
        public readonly List<int> Opened = new List<int>();
        public bool Disposed;
        public bool Started;

        public override void Dispose() => Disposed = true;
        public override void Start() => Started = true;
        public override void BindCommandUI(CommandUI ui) { }
        public override void OpenDocument(Document document, int id) => Opened.Add(id);
        public override IEnumerable<ToolbarEntry> GetMenuItems() { yield return new ToolbarEntry(CommandId, "command", null, null); }
        public override IEnumerable<IdentifiedLabel> FindCommands(string caption)
        {
            if (caption == ResourceStrings.TitleText) yield return new IdentifiedLabel(CommandId, "command");
        }
        public override void AddRibbonGroup(RibbonGroup group)
        {
            if (group.Caption == ResourceStrings.TitleText) group.AddButton(CommandId, null, RibbonButtonStyle.BigButton);
        }
    }

    /// <summary>The plug-in as the host sees it when it sends a command (the host only sends enabled ones).</summary>
    public class CommandedPlugin : MainPlugin
    {
        public CommandedPlugin(PluginFactory factory) : base(factory) { }
        public void Send(Document document, int id) => OnCommand(document, id);
    }

    public class RecordingHostModule : NinjectModule
    {
        public override void Load() => Bind<IDocumentHost>().To<RecordingHost>().InSingletonScope();
    }

    /// <summary>The host's start of the plug-in, done once (the container and the task sources are process-wide).</summary>
    public class StartedPlugin
    {
        public readonly Plugin Plugin;
        public readonly IResolver Container;
        public readonly Document Document;
        public RecordingHost Host => Container.ResolveAll<IDocumentHost>().OfType<RecordingHost>().Single();
        /// <summary>The built-in profile catalogue the plug-in ships (a fresh install's).</summary>
        public readonly Status.SteelSection[] Profiles;
        /// <summary>The update server's address the plug-in's settings name: a free port on this machine, where the update tests start the server.</summary>
        public static readonly Uri UpdateCenter = FreeLocalAddress();

        private static Uri FreeLocalAddress()
        {
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            var address = new Uri("http://localhost:" + ((System.Net.IPEndPoint)free.LocalEndpoint).Port + "/");
            free.Stop();
            return address;
        }

        public StartedPlugin()
        {
            Application.ActiveMainWindow = new MainWindow();
            // The plug-in's built-in profile catalogue, as the installation ships it beside the plug-in (copied, as the
            // import tests write their own there). The user's folders stay where the catalogue tests point them (the
            // migration journal keeps the first path it reads).
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Catalog.CatalogTests).TypeHandle);
            A.AppPaths.d = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N"), "d");
            Directory.CreateDirectory(Path.GetDirectoryName(A.AppPaths.d));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "d"), A.AppPaths.d);
            using (var stream = File.OpenRead(A.AppPaths.d))
            using (var reader = new Newtonsoft.Json.Bson.BsonDataReader(stream) { ReadRootValueAsArray = true })
                Profiles = new Storage.StoreJsonSerializer().Deserialize<Status.SteelSection[]>(reader);
            // the plug-in's settings point the update center at a free local port (the first start reads them)
            var settings = typeof(MainPlugin).Assembly.GetType("E.SettingsProvider").GetMethod("A").Invoke(null, null);
            var file = settings.GetType().GetMethod("a").Invoke(settings, null);
            file.GetType().GetMethod("AddSetting").Invoke(file, new object[] { "UpdateCenter", "UpdateCenterUri", UpdateCenter.ToString() });
            Container = KernelResolver.Create(new RecordingHostModule());
            Plugin = new Plugins.PluginFactoryEntry().CreateInstance();
            Plugin.Initialize();
            var cwd = Directory.GetCurrentDirectory();
            // The macro task turns the plug-in's code base into a path by cutting "file:///" (a Windows path); from
            // the root folder the rest is the assembly's path here as well.
            Directory.SetCurrentDirectory("/");
            try
            {
                // the first start's question (whether to check for updates) closed, as a user would
                CustomProfiles.MessageBoxes.Answer(() => Plugin.SessionInitialized(new SessionInitializedEventArgs()));
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
            Plugin.CreateTools();
            Document = Application.NewDocument();
        }
    }

    [Collection("AppPaths")]
    public class StartTests
    {
        private readonly StartedPlugin started;

        public StartTests(StartedPlugin started) => this.started = started;

        [Fact]
        public void PluginStarts()
        {
            // selection filters registered, settings store installed as the pick service, element registry as the selection service
            Assert.Equal(4, started.Container.Resolve<IEntityRepository>().GetAll().Count());
            Assert.IsType<SettingsStore>(e.FilterFactoryHolder.Get().Options);
            Assert.IsType<ElementRegistry>(e.FilterFactoryHolder.Get().Settings);
            // element registry filled with the profile types from the catalogue
            Assert.Equal(started.Profiles.Select(p => p.Guid.ToString()), e.FilterFactoryHolder.Get().Settings.GetElements<j.ProfileSelectionItem>((string)typeof(MainPlugin).Assembly.GetType("App.Resources.StringTable").GetMethod("GetString6").Invoke(null, null)).Select(i => i.GetId()));
            var tab = Application.ActiveMainWindow.RibbonBar.Tabs.Single();
            Assert.Equal(7, tab.Groups.Count);
            Assert.Contains(RecordingHost.CommandId, tab.Groups.SelectMany(g => g.Buttons));
            var menu = Application.ActiveMainWindow.PluginMenus.Values.Single();
            Assert.Equal(7, menu.SubMenus.Count);
            Assert.Contains(menu.SubMenus.SelectMany(m => m.Items), i => i.Key == RecordingHost.CommandId);
            Assert.True(started.Plugin.Commands.ContainsKey(RecordingHost.CommandId));
            Assert.True(started.Host.Started);
        }

        [Fact]
        public void SessionStartRegistersLibraryAndMacroAssemblies()
        {
            Assert.Contains(Application.LibraryConfigurations, c => c.Path == A.PluginSettings.LibraryPath);
            Assert.Equal(2, Application.MacrosIndirectAssemblies.Count(p => Path.GetDirectoryName(p) == A.PluginSettings.LibraryPath));
        }

        [Fact]
        public void UnlicensedEveryCommandIsDisabledAndDoesNotRun()
        {
            var host = started.Host;
            Assert.False(started.Plugin.UpdateCommand(RecordingHost.CommandId).Enabled);
            Assert.False(started.Plugin.RunCommand(started.Document, RecordingHost.CommandId));
            Assert.DoesNotContain(RecordingHost.CommandId, host.Opened);
        }

        [Fact]
        public void HostsReceiveTheCommandIdsTheHostSends()
        {
            var host = started.Host;
            new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(started.Document, RecordingHost.CommandId);
            Assert.Contains(RecordingHost.CommandId, host.Opened);
        }

        [Fact]
        public void MarkedSubPluginModuleIsFoundAndItsPluginServesAsHost()
        {
            // 061's module carries the marker; the scan of the plug-in's assembly finds it.
            Assert.Contains(started.Container.ResolveAll<IDocumentHost>(), h => h is MetalImport.Import3DPlugin);
            var args = new ShowingImportExportDialogEventArgs();
            started.Plugin.ShowImportDialog(args);
            // 061's filter and 060's.
            Assert.Equal(2, args.Filters.Count);
        }

        [Fact]
        public void ExitDisposesHostsAndFlushesSettings()
        {
            var plugin = new Plugins.PluginFactoryEntry().CreateInstance();
            var host = started.Host;
            var settingsTask = typeof(MainPlugin).Assembly.GetType("App.Selection.SettingsSaveTask");
            var hasInstance = typeof(ServiceHandle<>).MakeGenericType(settingsTask).GetProperty("HasInstance");
            Assert.True((bool)hasInstance.GetValue(null));
            plugin.Exit();
            Assert.True(host.Disposed);
            Assert.False((bool)hasInstance.GetValue(null));
        }
    }
}
