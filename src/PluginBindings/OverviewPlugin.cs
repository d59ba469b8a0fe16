namespace PluginBindings
{
    using TFlex;
    using TFlex.Command;
    using TFlex.Model;
    using NLog;
    using Ninject;
    using Ninject.Modules;
    using WELBETOR.RalreRio.UpdateCenter;
    using WELBETOR.RalreRio.UpdateCenter.Ui.AutomaticUpdatesChecking;
    using WELBETOR.RalreRio.Plugins.Overview.Ui;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using c;
    using D;
    using E;
    using M;
    using m;
    using App.Commands;
    using App.Selection;
    using Bootstrap;
    using Logging;
    using UpdateCenter.Ui;
    using ResourceStrings = App.Commands.ResourceStrings;

    [CommandMarker]
    internal class PluginModule : NinjectModule
    {
        public override void Load()
        {
            this.Bind<UpdateCheckViewModel>().ToSelf();
            // Ninject's default scope is transient, so each resolved OverviewWindow gets its own
            // new UpdateCheckViewModel.
            this.Bind<OverviewWindow>().ToMethod(context => new OverviewWindow { DataContext = context.Kernel.Get<UpdateCheckViewModel>() });
            // The singleton scope belongs to this interface binding, so every request for
            // IDocumentHost in this kernel gets the same plugin instance.
            this.Bind<IDocumentHost>().To<OverviewPlugin>().InSingletonScope();
            // Kernel is null until the module has been loaded into a kernel; in that case the
            // update center module is skipped silently.
            var kernel = Kernel;
            kernel?.Load(new UpdateCenterModule());
        }
    }

    [Order(1)]
    internal class OverviewPlugin : ApplicationModule
    {
        private readonly IUpdateService _updateSettingsProvider;
        private readonly DW _licenseChecker;
        private readonly MainPlugin _pluginHost;
        private readonly IResolver _componentResolver;
        private readonly ILogger _logger;

        /// <summary>
        /// No argument is checked here, so a null dependency shows up only when the member that
        /// uses it runs.
        /// </summary>
        public OverviewPlugin(
            IUpdateService updateSettingsProvider, DW licenseChecker,
            MainPlugin pluginHost, IResolver componentResolver, ILogger logger)
        {
            _updateSettingsProvider = updateSettingsProvider;
            _licenseChecker = licenseChecker;
            _pluginHost = pluginHost;
            _componentResolver = componentResolver;
            _logger = logger;
        }

        public override void OpenDocument(Document document, int commandId)
        {
            // Only Code03 opens the window, and every other command id returns here without
            // touching the WPF types.
            if (commandId != CommandCodes.Code03) return;
            ShowOverviewWindow();
        }

        /// <summary>
        /// The overview window (WPF): in a method of its own, so the other commands' ids pass where WPF doesn't load
        /// (the window's type is loaded only when it is shown).
        /// </summary>
        private void ShowOverviewWindow()
        {
            // ShowDialog blocks until the window closes, so the window is released only after the
            // user has finished with it.
            var window = _componentResolver.Resolve<OverviewWindow>();
            window.ShowDialog();
            _componentResolver.Release2(window);
        }

        public override IEnumerable<ToolbarEntry> GetMenuItems()
        {
            // Code03 must stay the same id here, in the ribbon, in FindCommands, in BindCommandUI
            // and in OpenDocument, or the button and its handler fall out of step.
            yield return new ToolbarEntry(CommandCodes.Code03, LocalizedStrings.RibbonButtonText, IconLoader.A(LocalizedStrings.RibbonSmallIcon), IconLoader.A(LocalizedStrings.RibbonButtonImage));
        }

        public override void AddRibbonGroup(RibbonGroup group)
        {
            // Only the group with this caption gets the button. The explicit cast throws
            // InvalidCastException if the host is not a Plugin.
            if (group.Caption == ResourceStrings.MessageText) group.AddButton(CommandCodes.Code03, LocalizedStrings.RibbonButtonText, (Plugin)_pluginHost, default(RibbonButtonStyle));
        }

        public override IEnumerable<IdentifiedLabel> FindCommands(string caption)
        {
            // Any other caption yields an empty sequence rather than null.
            if (caption == ResourceStrings.MessageText) yield return new IdentifiedLabel(CommandCodes.Code03, LocalizedStrings.RibbonButtonText);
        }

        public override void Start()
        {
        }

        public override void BindCommandUI(CommandUI ui)
        {
            // Other ids are left in whatever state the host gave them.
            if (ui.ID != CommandCodes.Code03) return;
            ui.Enable(true);
        }

        public override void OnSessionInitialized(SessionInitializedEventArgs e)
        {
            // This check runs synchronously on the thread that raised the event, so the session
            // start waits for any prompt and for the network check.
            CheckForUpdates();
        }

        private void CheckForUpdates()
        {
            UpdateSettings settings = _updateSettingsProvider.GetSettings();

            // A null result is treated as "no setting stored yet", so the user is asked once and
            // the answer is passed on to build the settings.
            if (settings == null)
            {
                var enabled = MessageBox.Show(LocalizedStrings.UpdatesAvailableMessage, Strings.StringTable.GetString0(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                settings = _updateSettingsProvider.GetSettings(enabled);
            }

            // Both null and false end the check here. Only an explicit true goes on.
            if (settings?.AutomaticUpdatesCheckingEnabled != true) return;
            try
            {
                var completionSource = new TaskCompletionSource<UpdateCheckResult>();
                // The async call runs on the thread pool, so its continuation does not need this
                // thread. Blocking on it below therefore does not wait on itself.
                var task = Task.Run(async () =>
                {
                    var result = await _updateSettingsProvider.CheckForUpdates();
                    completionSource.SetResult(result);
                });
                completionSource.Task.ConfigureAwait(false);
                // If CheckForUpdates throws, SetResult is never reached. In that case the task
                // faults, and Wait throws an AggregateException that the catch below logs.
                task.Wait();
                // Wait returns only after the lambda has finished, so the result is already set
                // when it is read here.
                if (completionSource.Task.Result.IsUpdateAvailable)
                {
                    ShowUpdateWindow();
                }
            }
            catch (Exception exception)
            {
                // Every failure, including one from the update window, is logged and swallowed, so
                // session initialisation carries on.
                LoggerExtensions.LogError(_logger, exception.Message, exception);
            }
        }

        /// <summary>
        /// The update window (WPF) with its model: in a method of its own, so the check runs where WPF doesn't load
        /// (the window's type is loaded only when it is shown).
        /// </summary>
        private void ShowUpdateWindow()
        {
            // The model is resolved and attached before ShowDialog, so the window has its data
            // context when it first renders.
            var viewModel = _componentResolver.Resolve<AutomaticUpdatesCheckingWindow2>();
            var window = _componentResolver.Resolve<AutomaticUpdatesCheckingWindow>();
            window.DataContext = viewModel;
            window.ShowDialog();
        }

        public override void Dispose()
        {
        }
    }
}
