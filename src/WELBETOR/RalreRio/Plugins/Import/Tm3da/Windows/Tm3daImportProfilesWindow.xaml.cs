/*
 * Code-behind of the profile-choosing dialog. It builds the window view-model from the rows and
 * the preview control's view-model. OK and Cancel set DialogResult, which closes the modal window
 * and tells the caller whether to read the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace WELBETOR.RalreRio.Plugins.Import.Tm3da.Windows
{
    public partial class Tm3daImportProfilesWindow : Window
    {
        public Tm3daImportProfilesWindow(IEnumerable<ImportedProfileViewModel> items)
        {
            InitializeComponent();
            var previewViewModel = previewControl.GetViewModel();
            var viewModel = new Tm3daImportProfilesWindowViewModel(items ?? Enumerable.Empty<ImportedProfileViewModel>(), previewViewModel);
            DataContext = viewModel;
        }

        public IReadOnlyList<ImportedProfileViewModel> GetSelectedProfiles()
        {
            if (this.DataContext is Tm3daImportProfilesWindowViewModel viewModel)
            {
                return viewModel.SelectedProfiles;
            }

            // Returned when DataContext holds some other object, so callers get an empty list
            // rather than null.
            return Array.Empty<ImportedProfileViewModel>();
        }

        private void OkButton_OnClick(object? sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void CancelButton_OnClick(object? sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
