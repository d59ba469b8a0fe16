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

    [mc]
    internal class PluginModule : NinjectModule
    {
        public override void Load()
        {
            this.Bind<UpdateCheckViewModel>().ToSelf();
            this.Bind<OverviewWindow>().ToMethod(context => new OverviewWindow { DataContext = context.Kernel.Get<UpdateCheckViewModel>() });
            this.Bind<IOverviewService>().To<OverviewPlugin>().InSingletonScope();
            var kernel = Kernel;
            kernel?.Load(new ServiceModule());
        }
    }

    [mD(1)]
    internal class OverviewPlugin : PluginBase
    {
        private readonly IUpdateSettingsProvider _updateSettingsProvider;
        private readonly LicenseChecker _licenseChecker;
        private readonly PluginHost _pluginHost;
        private readonly ComponentResolver _componentResolver;
        private readonly ILogger _logger;

        public OverviewPlugin(
            IUpdateSettingsProvider updateSettingsProvider, LicenseChecker licenseChecker,
            PluginHost pluginHost, ComponentResolver componentResolver, ILogger logger)
        {
            _updateSettingsProvider = updateSettingsProvider;
            _licenseChecker = licenseChecker;
            _pluginHost = pluginHost;
            _componentResolver = componentResolver;
            _logger = logger;
        }

        public override void ExecuteOverviewCommand(Document document, int commandId)
        {
            if (commandId != Commands.OverviewCommandId) return;
            var window = _componentResolver.A<OverviewWindow>();
            window.ShowDialog();
            _componentResolver.A(window);
        }

        public override IEnumerable<RibbonItemInfo> GetGroupItems()
        {
            yield return new RibbonItemInfo(Commands.OverviewCommandId, LocalizedStrings.RibbonButtonText, ImageLoader.A(LocalizedStrings.RibbonSmallIcon), ImageLoader.A(LocalizedStrings.RibbonButtonImage));
        }

        public override void AddRibbonButton(RibbonGroup group)
        {
            if (group.Caption == RibbonCaptions.d()) group.AddButton(Commands.OverviewCommandId, LocalizedStrings.RibbonButtonText, (Plugin)_pluginHost, default(RibbonButtonStyle));
        }

        public override IEnumerable<CommandItem> GetCommandItems(string caption)
        {
            if (caption == RibbonCaptions.d()) yield return new CommandItem(Commands.OverviewCommandId, LocalizedStrings.RibbonButtonText);
        }

        public override void Initialize()
        {
        }

        public override void UpdateCommandState(CommandUI ui)
        {
            if (ui.ID != Commands.OverviewCommandId) return;
            ui.Enable(true);
        }

        public override void OnSessionInitialized(SessionInitializedEventArgs e)
        {
            CheckForUpdates();
        }

        private void CheckForUpdates()
        {
            UpdateSettings settings = _updateSettingsProvider.A();

            if (settings == null)
            {
                var enabled = MessageBox.Show(LocalizedStrings.UpdatesAvailableMessage, Strings.StringTable.GetString0(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                settings = _updateSettingsProvider.A(enabled);
            }

            if (settings?.AutomaticUpdatesCheckingEnabled != true) return;
            try
            {
                var completionSource = new TaskCompletionSource<UpdateCheckResult>();
                var task = Task.Run(async () =>
                {
                    var result = await _updateSettingsProvider.a();
                    completionSource.SetResult(result);
                });
                completionSource.Task.ConfigureAwait(false);
                task.Wait();
                if (completionSource.Task.Result.A())
                {
                    var viewModel = _componentResolver.A<AutomaticUpdatesCheckViewModel>();
                    var window = _componentResolver.A<AutomaticUpdatesCheckingWindow>();
                    window.DataContext = viewModel;
                    window.ShowDialog();
                }
            }
            catch (Exception exception)
            {
                ErrorLogger.A(_logger, exception.Message, exception);
            }
        }

        public override void Dispose()
        {
        }
    }
}

namespace PluginBindings
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;

    [GeneratedCode("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [DebuggerNonUserCode]
    internal class LocalizedStrings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal LocalizedStrings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager(Strings.StringTable.GetString1(), typeof(LocalizedStrings).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string AutomaticUpdatesText
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString2(), resourceCulture);
            }
        }

        internal static string UpdateFailedText
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString3(), resourceCulture);
            }
        }

        internal static string OverviewCheckBoxText
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString4(), resourceCulture);
            }
        }

        internal static string UpdatesAvailableMessage
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString5(), resourceCulture);
            }
        }

        internal static string OverviewButtonText
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString6(), resourceCulture);
            }
        }

        internal static Bitmap UpdateStatusIconImage
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(Strings.StringTable.GetString7(), resourceCulture);
            }
        }

        internal static string UpdatesCheckMessage
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString8(), resourceCulture);
            }
        }

        internal static string NoUpdatesText
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString9(), resourceCulture);
            }
        }

        internal static Bitmap OverviewIconImage
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(Strings.StringTable.GetString10(), resourceCulture);
            }
        }

        internal static string UpdatesCheckingText
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString11(), resourceCulture);
            }
        }

        internal static Bitmap RibbonLargeIcon
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(Strings.StringTable.GetString12(), resourceCulture);
            }
        }

        internal static Bitmap RibbonSmallIcon
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(Strings.StringTable.GetString13(), resourceCulture);
            }
        }

        internal static Bitmap RibbonButtonImage
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(Strings.StringTable.GetString14(), resourceCulture);
            }
        }

        internal static string RibbonButtonText
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString15(), resourceCulture);
            }
        }
    }
}

namespace WELBETOR.RalreRio.Plugins.Overview.Ui
{
    using System;
    using PluginBindings;

    public partial class OverviewWindow : System.Windows.Window
    {
        #region Fields

        private UpdateCheckViewModel _viewModel;

        #endregion

        #region Constructors

        public OverviewWindow()
        {
            InitializeComponent();
            overviewButton.Content = LocalizedStrings.OverviewButtonText;
            automaticUpdatesCheckBox.Content = LocalizedStrings.OverviewCheckBoxText;
            this.DataContextChanged += OnDataContextChanged;
        }

        #endregion

        #region Methods

        private async void OnOverviewButtonClick(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                if (this._viewModel != null) await this._viewModel.CheckForUpdatesAsync().ConfigureAwait(false);
            }
            catch
            {
                if (this._viewModel != null)
                {
                    this._viewModel.UpdatesCheckMessageText = LocalizedStrings.UpdatesCheckMessage;
                    this._viewModel.UpdateStatusIcon = c.IconProvider.A(LocalizedStrings.UpdateStatusIconImage);
                    this._viewModel.UpdateStatusIconVisibility = System.Windows.Visibility.Visible;
                }
            }
        }

        private void OnCloseButtonClick(object sender, System.Windows.RoutedEventArgs e)
        {
            this._viewModel?.OpenDownloadPage();
        }

        private void OnHyperlinkRequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            this._viewModel?.OpenUrl(e.Uri);
        }

        private void OnDataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            this._viewModel = this.DataContext as UpdateCheckViewModel;
        }

        #endregion
    }
}
