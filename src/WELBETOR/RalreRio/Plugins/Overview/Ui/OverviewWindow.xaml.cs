namespace WELBETOR.RalreRio.Plugins.Overview.Ui
{
    using System;
    using PluginBindings;

    public partial class OverviewWindow : System.Windows.Window
    {
        #region Fields

        /// <summary>
        /// Null until the DataContext is an UpdateCheckViewModel; until then every handler below
        /// does nothing.
        /// </summary>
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

        /// <summary>
        /// An async void handler can't be awaited, so every failure of the check is caught here and
        /// shown as the stored message and status icon.
        /// </summary>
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

        /// <summary>
        /// Opens the download page; nothing here closes the window.
        /// </summary>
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
            // Any other DataContext type, or none, leaves this null.
            this._viewModel = this.DataContext as UpdateCheckViewModel;
        }

        #endregion
    }
}
