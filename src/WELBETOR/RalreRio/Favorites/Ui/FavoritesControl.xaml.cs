/*
 * Sets the favorites panel's texts and tooltips from localized strings and relays its buttons to
 * whatever IFavoriteSession is the data context. The add button calls Clear, save calls
 * Show(null), cancel calls Flush and the help link calls Commit. The manage button opens a modal
 * management window whose update and delete events are forwarded to Show and Remove on the same
 * session.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using AppBootstrap;
using FavoriteContracts;
using WELBETOR.RalreRio.Favorites.Ui.FavoritesManagement;

namespace WELBETOR.RalreRio.Favorites.Ui
{
    /// <summary>
    /// Interaction logic for FavoritesControl.xaml
    /// </summary>
    public partial class FavoritesControl : UserControl, IDisposable
    {
        /// <summary>
        /// Null when the data context is not an IFavoriteSession; the handlers then skip their
        /// session calls.
        /// </summary>
        private IFavoriteSession _viewModel;

        public FavoritesControl()
        {
            InitializeComponent();

            TitleTextBlock.Text = LocalizedStrings.LocalizedStringQ;
            DescriptionTextBlock.Text = LocalizedStrings.LocalizedStringM;
            CancelButton.Content = LocalizedStrings.LocalizedStringA;
            DataContextChanged += FavoritesControl_DataContextChanged;

            SaveButton.ToolTip = LocalizedStrings.LocalizedStringO;
            AddButton.ToolTip = LocalizedStrings.LocalizedStringF;
            SaveModeButton.ToolTip = LocalizedStrings.LocalizedStringB;
            ManageButton.ToolTip = LocalizedStrings.LocalizedStringH;
        }

        private void FavoritesControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e) =>
            _viewModel = e.NewValue as IFavoriteSession;

        #region IDisposable

        public void Dispose()
        {
            // For a FavoritesViewModel, this selects its last-values item rather than freeing
            // resources.
            _viewModel?.Dispose();
        }

        #endregion

        private void HelpLink_Click(object sender, RoutedEventArgs e) => _viewModel?.Commit();

        private void CancelButton_Click(object sender, RoutedEventArgs e) => _viewModel?.Flush();

        private void SaveButton_Click(object sender, RoutedEventArgs e) => _viewModel?.Show(null);

        private void AddButton_Click(object sender, RoutedEventArgs e) => _viewModel?.Clear();

        private void ManageFavoritesButton_Click(object sender, RoutedEventArgs e)
        {
            // The window is disposed once ShowDialog returns. While it is open, its events reach
            // this session, and AddObserver receives the session's Items, or null when there is no
            // session.
            using (var favoritesManagementWindow = new FavoritesManagementWindow())
            {
                favoritesManagementWindow.ViewModel.Updated += ViewModel_Updated;
                favoritesManagementWindow.ViewModel.Deleted += ViewModel_Deleted;
                favoritesManagementWindow.ViewModel.AddObserver(_viewModel?.Items);
                favoritesManagementWindow.ShowDialog();
            }
        }

        private void ViewModel_Updated(object sender, FavoriteItemViewModelChangedEventArgs e) => _viewModel?.Show(e.GetViewModel);

        private void ViewModel_Deleted(object sender, FavoriteItemViewModelSelectedEventArgs e) => _viewModel?.Remove(e.GetViewModel);
    }
}
