/*
 * Hosts the document hosts resolved from the dependency container and passes the application's
 * lifecycle, command and document events to each of them. The constructor resolves every service.
 * OnInitialize fetches the start-up action sources, installs the selection service, registers
 * profile elements and starts the hosts. OnSessionInitialized fetches the library-registration and
 * macro-load sources and activates. OnCreateTools builds the ribbon tab and menu, registers
 * commands and icons, and stops the hosts. TryStart runs those three steps in that order itself.
 * The ribbon tab, access mutex and access guard are static, so all instances share them.
 */
using Bootstrap;
using Logging;
using App.Resources;
using App.Selection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace App.Commands
{
    public abstract partial class MainPlugin : TFlex.Plugin
    {
        private const string PluginId = "b03e06c0-8b83-422d-9d91-c1c69313897b";
        private readonly IResolver container;
        private readonly IActionSource<AssemblyResolveTask> assemblyResolveTasks;
        private readonly IActionSource<CommandRegistrationTask> commandRegistrationTasks;
        private readonly IActionSource<SettingsSaveTask> settingsSaveTasks;
        private readonly IActionSource<ConfigurationCheckTask> configurationCheckTasks;
        private readonly IActionSource<RegisterGuidsTask> registerGuidsTasks;
        private readonly IActionSource<ElementRegistry> elementRegistry;
        private readonly IActionSource<SessionInitTask> sessionInitTasks;
        private readonly IActionSource<LibraryRegistrationTask> libraryRegistrationTasks;
        private readonly IActionSource<MacroAssemblyLoadTask> macroAssemblyLoadTasks;
        private readonly IActivatable activatable;
        private readonly Profiles.IRecordRepository geometryService;
        private readonly Dictionary<int, int> commandMap;
        private readonly Stack<object> stateStack;
        private readonly NLog.ILogger logger;
        private readonly IEnumerable<IDocumentHost> documentHosts;
        /// <summary>
        /// Static, so one tab reference is shared across instances. Only OnCreateTools sets it, and
        /// only when a ribbon is available; GetOrCreateGroup reads it.
        /// </summary>
        private static TFlex.RibbonTab ribbonTab;
        private static readonly string tabCaption = UiResources.LoadText();
        /// <summary>
        /// Uses the same caption as the third entry in BuildMenu's caption list, so the default
        /// ribbon group lines up with that submenu.
        /// </summary>
        private static readonly string defaultGroupCaption = ResourceStrings.ErrorText;
        /// <summary>
        /// Unnamed, so it serializes CanExecute only among threads of this process, across every
        /// plug-in instance.
        /// </summary>
        private static readonly Mutex accessMutex = new Mutex();
        /// <summary>
        /// Static and reassigned by every constructor, so CanExecute uses the instance resolved by
        /// the most recently constructed plug-in.
        /// </summary>
        private static D.DW accessGuard;
        /// <summary>
        /// Guards TryStart; it is set only after all three start-up steps succeed.
        /// </summary>
        private bool started;

        protected MainPlugin(TFlex.PluginFactory f) : base(f)
        {
            commandMap = new Dictionary<int, int>();
            try
            {
                stateStack = new Stack<object>();
                // Null unless the factory is a ModulePluginFactory; the null-conditional resolves
                // below then leave their fields null.
                container = (f as ModulePluginFactory)?.pluginContainer;
                logger = container?.Resolve<NLog.ILogger>();
                accessGuard = container?.Resolve<D.DW>();
                geometryService = container?.Resolve<Profiles.IRecordRepository>();
                assemblyResolveTasks = container?.Resolve<IActionSource<AssemblyResolveTask>>();
                commandRegistrationTasks = container?.Resolve<IActionSource<CommandRegistrationTask>>();
                settingsSaveTasks = container?.Resolve<IActionSource<SettingsSaveTask>>();
                configurationCheckTasks = container?.Resolve<IActionSource<ConfigurationCheckTask>>();
                registerGuidsTasks = container?.Resolve<IActionSource<RegisterGuidsTask>>();
                elementRegistry = container?.Resolve<IActionSource<ElementRegistry>>();
                sessionInitTasks = container?.Resolve<IActionSource<SessionInitTask>>();
                libraryRegistrationTasks = container?.Resolve<IActionSource<LibraryRegistrationTask>>();
                macroAssemblyLoadTasks = container?.Resolve<IActionSource<MacroAssemblyLoadTask>>();
                activatable = container?.Resolve<IActivatable>();
                // Passes this plug-in as a typed constructor argument, so each document host can
                // be built with a reference to the plug-in that owns it.
                documentHosts = container.ResolveAll<IDocumentHost>(new IArgument[] { new TypedConstructorArgument<MainPlugin>(this) });
                TFlex.Log.ForceWrite(TFlex.Log.Severity.System, StringTable.GetString0() + GetType().Assembly.GetName().ToString());
                logger?.Info(StringTable.GetString1());
                // Reached only when every resolve above succeeded, so PluginHost.Plugin is never
                // set to a plug-in whose constructor failed.
                PluginHost.Plugin = this;
            }
            catch (Exception g)
            {
                // Failures are written to the application log unconditionally, because the logger
                // may not have been resolved yet. They are then rethrown, so the plug-in is not
                // constructed.
                TFlex.Log.ForceWrite(TFlex.Log.Severity.Error, StringTable.GetString2());
                TFlex.Log.ForceWrite(TFlex.Log.Severity.Error, g.Message);
                if (!string.IsNullOrWhiteSpace(g.StackTrace))
                {
                    TFlex.Log.ForceWrite(TFlex.Log.Severity.Error, g.StackTrace);
                }
                if (logger != null)
                {
                    LoggerExtensions.LogError(logger, StringTable.GetString2(), g);
                }
                throw;
            }
        }

        protected override void OnInitialize()
        {
            try
            {
                logger?.Info(StringTable.GetString3(), Name);
                base.OnInitialize();
                // Installed first because RegisterElements reads the selection settings back
                // through FilterFactoryHolder.Get().
                global::e.FilterFactoryHolder.Set(ServiceRegistry.CreateFilterFactory());
                // The action sources are fetched in this fixed order. The first exception stops
                // the remaining steps and is logged and rethrown below.
                assemblyResolveTasks.Fetch();
                commandRegistrationTasks.Fetch();
                settingsSaveTasks.Fetch();
                configurationCheckTasks.Fetch();
                registerGuidsTasks.Fetch();
                sessionInitTasks.Fetch();
                // The fetched element registry must be an H.ISelectionService, or the cast throws
                // and initialization fails.
                ServiceRegistry.SetSelectionService((H.ISelectionService)elementRegistry.Fetch());
                RegisterElements();
                // Hosts are started only after every registration above has run.
                foreach (var plugin in documentHosts)
                {
                    plugin.Start();
                }
                logger?.Info(StringTable.GetString4(), Name);
            }
            catch (Exception g)
            {
                TFlex.Log.ForceWrite(TFlex.Log.Severity.Error, StringTable.GetString5(), Name);
                TFlex.Log.ForceWrite(TFlex.Log.Severity.Error, g.Message);
                if (!string.IsNullOrWhiteSpace(g.StackTrace))
                {
                    TFlex.Log.ForceWrite(TFlex.Log.Severity.Error, g.StackTrace);
                }
                logger?.Error(StringTable.GetString5(), Name);
                throw;
            }
        }

        private void RegisterElements()
        {
            var filter = new i.ProfileSelectionItemFactory();
            // Materialized once, so SetElements receives a fixed array rather than a deferred
            // query.
            var elements = geometryService.Find(null).ToArray();
            global::e.FilterFactoryHolder.Get().Settings.SetElements<Status.SteelSection, j.ProfileSelectionItem>(StringTable.GetString6(), elements, filter);
        }

        protected override void OnUpdateCommand(TFlex.Command.CommandUI f)
        {
            // When access is denied, the command is disabled and no host is asked to bind it.
            if (!CanExecute())
            {
                f.Enable(false);
                return;
            }
            // Otherwise each host binds the same CommandUI in turn, in resolution order.
            foreach (var plugin in documentHosts)
            {
                plugin.BindCommandUI(f);
            }
        }

        private bool CanExecute()
        {
            try
            {
                // The mutex is held across the guard call, so concurrent update checks do not call
                // it at the same time. Any exception is logged and treated as no access.
                accessMutex.WaitOne();
                return accessGuard.A();
            }
            catch (Exception g)
            {
                LoggerExtensions.LogError(logger, StringTable.GetString7(), g);
                return false;
            }
            finally
            {
                accessMutex.ReleaseMutex();
            }
        }

        private void RegisterCommands()
        {
            foreach (var plugin in documentHosts)
            {
                // Every menu entry of every host is registered with the base plug-in, using its
                // id, its caption and both icon sizes.
                foreach (ToolbarEntry commandInfo in plugin.GetMenuItems())
                {
                    RegisterCommand(commandInfo.GetId(), commandInfo.GetCaption(), commandInfo.GetSmallIcon(), commandInfo.GetLargeIcon());
                }
            }
        }

        protected override void OnSessionInitialized(TFlex.SessionInitializedEventArgs f)
        {
            // Runs before activation and before the hosts see the session event. When TryStart
            // calls this method, f is null and the hosts receive null.
            libraryRegistrationTasks?.Fetch();
            macroAssemblyLoadTasks.Fetch();
            activatable.Activate();
            foreach (var plugin in documentHosts)
            {
                plugin.OnSessionInitialized(f);
            }
        }

        protected override void OnCreateTools()
        {
            base.OnCreateTools();
            // A missing main window or ribbon bar, or an exception while checking for them, means
            // headless mode: no tab, menu or ribbon groups are built.
            var headless = !IsUiAvailable();
            if (!headless)
            {
                TFlex.RibbonTab tab = null;
                // An existing tab with the plug-in's GUID is reused, so a repeated call or a
                // second instance does not add a duplicate tab.
                foreach (TFlex.RibbonTab existing in TFlex.Application.ActiveMainWindow.RibbonBar.Tabs)
                {
                    if (existing.GUID == new Guid(StringTable.GetString8()))
                    {
                        tab = existing;
                        break;
                    }
                }
                if (tab == null)
                {
                    tab = new TFlex.RibbonTab(tabCaption, new Guid(StringTable.GetString8()), this);
                }
                if (tab != null)
                {
                    ribbonTab = tab;
                }
            }
            try
            {
                // With a UI, a command registration failure aborts tool creation. Headless, the
                // failure is logged as a warning and start-up continues.
                RegisterCommands();
            }
            catch (Exception ex)
            {
                if (!headless) throw;
                logger?.Warn(ex, StringTable.GetString9(), ex.Message);
            }
            if (!headless)
            {
                BuildMenu();
                BuildRibbon();
            }
            // Hosts are stopped after the tools are built, and then their toolbar icons are
            // registered; both steps also run in headless mode.
            StopHosts();
            RegisterIcons();
            // Only the active document is attached here. Documents created or opened later are
            // attached by the document event handlers.
            if (TFlex.Application.ActiveDocument == null) return;
            TFlex.Application.ActiveDocument.AttachPlugin(this);
        }

        private static bool IsUiAvailable()
        {
            try
            {
                return TFlex.Application.ActiveMainWindow != null && TFlex.Application.ActiveMainWindow.RibbonBar != null;
            }
            catch
            {
                return false;
            }
        }

        public bool TryStart()
        {
            // Repeated calls after a successful start return true without rerunning anything.
            if (started)
            {
                return true;
            }
            try
            {
                // A failure in any of the three steps leaves started false, so the next call
                // reruns all of them, starting from OnInitialize.
                OnInitialize();
                // The null session arguments are passed through to every host's
                // OnSessionInitialized.
                OnSessionInitialized(null);
                OnCreateTools();
                started = true;
                logger?.Info(StringTable.GetString10());
                return true;
            }
            catch (Exception g)
            {
                // Errors are reported as false instead of thrown. An OnInitialize failure has
                // already been logged there once before it is rethrown to here.
                TFlex.Log.ForceWrite(TFlex.Log.Severity.Error, StringTable.GetString11() + g.Message);
                if (!string.IsNullOrWhiteSpace(g.StackTrace))
                {
                    TFlex.Log.ForceWrite(TFlex.Log.Severity.Error, g.StackTrace);
                }
                if (logger != null)
                {
                    LoggerExtensions.LogError(logger, StringTable.GetString12(), g);
                }
                return false;
            }
        }

        public void AttachToDocument(TFlex.Model.Document f)
        {
            // A null document is ignored, and attach failures are logged and swallowed.
            if (f == null) return;
            try
            {
                f.AttachPlugin(this);
            }
            catch (Exception g)
            {
                if (logger != null)
                {
                    LoggerExtensions.LogError(logger, StringTable.GetString13(), g);
                }
            }
        }

        private void RegisterIcons()
        {
            foreach (IDocumentHost plugin in documentHosts)
            {
                foreach (IconItem info in plugin.GetToolbars())
                {
                    // Each toolbar item's id and icon are registered with the base plug-in as an
                    // object type icon.
                    RegisterObjectTypeIcon(info.GetId(), info.GetIcon());
                }
            }
        }

        private void StopHosts()
        {
            foreach (IDocumentHost plugin in documentHosts)
            {
                plugin.Stop();
            }
        }

        private void BuildRibbon()
        {
            // The group order matches the caption order in BuildMenu. A caption's group is reused
            // if the tab already has one.
            var groups = new TFlex.RibbonGroup[]
            {
                GetOrCreateGroup(ResourceStrings.TitleText),
                GetOrCreateGroup(ResourceStrings.DescriptionText),
                GetDefaultGroup(),
                GetOrCreateGroup(ResourceStrings.LabelText),
                GetOrCreateGroup(ResourceStrings.HintText),
                GetOrCreateGroup(ResourceStrings.TooltipText),
                GetOrCreateGroup(ResourceStrings.MessageText),
            };
            var ordered = new List<KeyValuePair<int, IDocumentHost>>();
            foreach (var p in documentHosts)
            {
                var at = p.GetType().GetCustomAttribute<OrderAttribute>();
                // Hosts without an OrderAttribute sort as 99. OrderBy is stable, so equal orders
                // keep resolution order: hosts A (no attribute), B (10) and C (99) come out as B,
                // A, C.
                var order = 99;
                if (at != null)
                {
                    order = at.GetOrder();
                }
                ordered.Add(new KeyValuePair<int, IDocumentHost>(order, p));
            }
            ordered = ordered.OrderBy(pair => pair.Key).ToList();
            // Groups form the outer loop, so every host adds to the first group before any host
            // adds to the second.
            foreach (var group in groups)
            {
                foreach (var item in ordered)
                {
                    item.Value.AddRibbonGroup(group);
                }
            }
        }

        private void BuildMenu()
        {
            var captions = new[]
            {
                ResourceStrings.TitleText,
                ResourceStrings.DescriptionText,
                ResourceStrings.ErrorText,
                ResourceStrings.LabelText,
                ResourceStrings.HintText,
                ResourceStrings.TooltipText,
                ResourceStrings.MessageText,
            };
            var ordered = new List<KeyValuePair<int, IDocumentHost>>();
            foreach (var host in documentHosts)
            {
                var at = host.GetType().GetCustomAttribute<OrderAttribute>();
                // Uses the same default of 99 and the same stable sort as BuildRibbon, so menu and
                // ribbon list hosts in the same order.
                var order = 99;
                if (at != null)
                {
                    order = at.GetOrder();
                }
                ordered.Add(new KeyValuePair<int, IDocumentHost>(order, host));
            }
            ordered = ordered.OrderBy(pair => pair.Key).ToList();
            // Every caption gets a submenu, even when no host returns commands for it.
            var menu = new TFlex.Menu();
            menu.CreatePopup();
            foreach (var caption in captions)
            {
                var subMenu = menu.AppendSubMenu(caption);
                foreach (var entry in ordered)
                {
                    // Each host picks its commands by the caption string. They are appended in
                    // host order, with this plug-in as the command target.
                    foreach (IdentifiedLabel command in entry.Value.FindCommands(caption))
                    {
                        subMenu.Append(command.Index, command.Label, this);
                    }
                }
            }
            // The whole popup is inserted after the Tools menu, under a caption taken from the
            // string table.
            TFlex.Application.ActiveMainWindow.InsertPluginSubMenu(StringTable.GetString14(), menu, TFlex.MainWindow.InsertMenuPosition.AfterTools, this);
        }

        protected override void OnCommand(TFlex.Model.Document f, int g)
        {
            base.OnCommand(f, g);
            // Running commands are terminated first. Every host then receives the document and
            // command id, not only the host that registered that id.
            TFlex.Application.TerminateAllCommands();
            foreach (var p in documentHosts)
            {
                p.OpenDocument(f, g);
            }
        }

        protected override void OnExited()
        {
            // Hosts are disposed before the settings-save and session-init sources are flushed.
            base.OnExited();
            foreach (IDocumentHost plugin in documentHosts)
            {
                plugin.Dispose();
            }
            settingsSaveTasks.Flush();
            sessionInitTasks?.Flush();
        }

        private TFlex.RibbonGroup GetDefaultGroup()
        {
            return GetOrCreateGroup(defaultGroupCaption);
        }

        private TFlex.RibbonGroup GetOrCreateGroup(string caption)
        {
            TFlex.RibbonGroup group = null;
            // Linear search by caption, where the first match wins. ribbonTab must already be set,
            // which happens only when OnCreateTools runs with a UI.
            foreach (TFlex.RibbonGroup existing in ribbonTab.Groups)
            {
                if (existing.Caption == caption)
                {
                    group = existing;
                    break;
                }
            }
            if (group == null)
            {
                group = ribbonTab.AddGroup(caption);
            }
            return group;
        }

        protected override void SavingDocumentEventHandler(TFlex.DocumentEventArgs f)
        {
            // The document is prepared before the base handler runs and before any host is
            // notified.
            PrepareDocumentForSave(f.Document);
            base.SavingDocumentEventHandler(f);
            foreach (IDocumentHost p in documentHosts)
            {
                p.OnDocumentClosed(f);
            }
        }

        private void PrepareDocumentForSave(TFlex.Model.Document f)
        {
            // The call between BeginChanges and EndChanges is applied to the document as one
            // change block.
            f.BeginChanges(StringTable.GetString15());
            global::a.DocumentHelper.B(f);
            f.EndChanges();
        }

        protected override void NewDocumentCreatedEventHandler(TFlex.DocumentEventArgs f)
        {
            base.NewDocumentCreatedEventHandler(f);
            // Attached before the hosts are notified, so they see a document that already has the
            // plug-in attached.
            f.Document.AttachPlugin(this);
            foreach (IDocumentHost p in documentHosts)
            {
                p.OnDocumentOpened(f);
            }
        }

        protected override void DocumentOpenEventHandler(TFlex.DocumentEventArgs f)
        {
            base.DocumentOpenEventHandler(f);
            // Opened documents are attached the same way as new ones, before any host is notified.
            f.Document.AttachPlugin(this);
            foreach (IDocumentHost p in documentHosts)
            {
                p.OnDocumentChanged(f);
            }
        }

        protected override void DocumentSavedEventHandler(TFlex.DocumentEventArgs f)
        {
            base.DocumentSavedEventHandler(f);
            foreach (IDocumentHost p in documentHosts)
            {
                p.OnDocumentSaved(f);
            }
        }

        protected override void ClosingDocumentEventHandler(TFlex.DocumentEventArgs f)
        {
            base.ClosingDocumentEventHandler(f);
            foreach (IDocumentHost p in documentHosts)
            {
                p.OnDocumentRenamed(f);
            }
        }

        protected override void TrackingContextPopupMenuEventHandler(TFlex.TrackingContextPopupMenuEventArgs f)
        {
            base.TrackingContextPopupMenuEventHandler(f);
            foreach (var plugin in documentHosts)
            {
                plugin.OnPopupMenuShowing(f);
            }
        }

        protected override void ObjectChangedEventHandler(TFlex.ObjectEventArgs f)
        {
            base.ObjectChangedEventHandler(f);
            foreach (IDocumentHost p in documentHosts)
            {
                p.OnObjectEvent(f);
            }
        }

        protected override void ShowingImportDialogEventHandler(TFlex.ShowingImportExportDialogEventArgs f)
        {
            foreach (IDocumentHost p in documentHosts)
            {
                p.OnImportExportDialogShowing(f);
            }
        }

        protected override void ImportDialogShownEventHandler(TFlex.ImportExportDialogShownEventArgs f)
        {
            foreach (IDocumentHost p in documentHosts)
            {
                p.OnImportExportDialogShown(f);
            }
        }

        protected override TFlex.Model.ProxyObject CreateObject(TFlex.Model.Document f, IntPtr g, int h)
        {
            TFlex.Model.ProxyObject p = null;
            // Hosts are asked in resolution order, not OrderAttribute order. The first non-null
            // proxy wins and later hosts are not asked; if no host creates one, the base
            // implementation does.
            foreach (IDocumentHost plugin in documentHosts)
            {
                p = plugin.CreateProxy(f, g, h);
                if (p != null)
                {
                    break;
                }
            }
            if (p == null) return base.CreateObject(f, g, h);
            return p;
        }

        public void PushState(object f)
        {
            stateStack.Push(f);
        }

        public object PopState()
        {
            // Returns the most recently pushed state. On an empty stack, Pop throws
            // InvalidOperationException.
            return stateStack.Pop();
        }
    }
}
