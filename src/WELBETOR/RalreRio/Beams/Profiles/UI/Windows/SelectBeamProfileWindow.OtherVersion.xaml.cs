/*
 * A WPF dialog window for choosing a beam profile or a material, backed by the view model passed
 * to its constructor. The constructor sets localized captions, makes the view model the
 * DataContext and attaches the catalog control and the preview to it. The visibility and filter
 * accessors read the view model through DataContext and fall back to false, null or doing nothing
 * when it is absent. OK sets DialogResult to true when a profile is selected or a non-blank
 * material is set, and Cancel sets it to false.
 */
using System;
using System.Windows;
using ProfileDialogs;
using Enumerations;
using a;
using c;

namespace WELBETOR.RalreRio.Beams.Profiles.UI.Windows
{
    /// <summary>
    /// Interaction logic for SelectBeamProfileWindow.xaml
    /// </summary>
    public partial class SelectBeamProfileWindow : Window
    {
        public SelectBeamProfileWindow(BeamsProfileCatalogViewModel viewModel)
        {
            InitializeComponent();
            Title = ProfileResources.ResourceText36();
            Icon = IconFactory.A(ProfileResources.ResourceImage2());
            okButton.Content = ProfileResources.ResourceText17();
            okButton.Click += this.OnOkClick;
            cancelButton.Content = ProfileResources.ResourceText04();
            cancelButton.Click += this.OnCancelClick;
            profileGroup.Header = ProfileResources.ResourceText03();
            previewGroup.Header = ProfileResources.ResourceText26();
            selectButton.Content = ProfileResources.ResourceText34();
            // DataContext must be set before SetProfileVisible, which reads the view model back
            // from it; profileCatalog.DataContext must be a ProfileCatalogControl, because
            // SetCatalogView uses the view it receives.
            DataContext = viewModel;
            viewModel.SetCatalogView(profileCatalog.DataContext as ProfileCatalogControl);
            viewModel.SetPreviewViewModel(previewControl.A());
            this.SetProfileVisible(true);
        }

        public BeamsProfileCatalogViewModel GetViewModel()
        {
            var viewModel = DataContext as BeamsProfileCatalogViewModel;
            return viewModel;
        }

        public bool IsProfileVisible()
        {
            var viewModel = GetViewModel();
            // Returns false when DataContext holds no view model of this type, as well as when the
            // flag is Collapsed.
            return viewModel != null ? viewModel.GetWindowVisibility() == Visibility.Visible : false;
        }

        public void SetProfileVisible(bool value)
        {
            // false maps to Collapsed, not Hidden, so the element takes no layout space; without a
            // view model both branches do nothing.
            if (value && GetViewModel() != null)
                GetViewModel().SetWindowVisibility(Visibility.Visible);
            else if (GetViewModel() != null)
                GetViewModel().SetWindowVisibility(Visibility.Collapsed);
        }

        public bool IsPanelVisible()
        {
            var viewModel = GetViewModel();
            return viewModel != null ? viewModel.GetPanelVisibility() == Visibility.Visible : false;
        }

        public void SetPanelVisible(bool value)
        {
            // Uses the same mapping as SetProfileVisible, but for the panel flag.
            if (value && GetViewModel() != null)
                GetViewModel().SetPanelVisibility(Visibility.Visible);
            else if (GetViewModel() != null)
                GetViewModel().SetPanelVisibility(Visibility.Collapsed);
        }

        public ChoiceKind? GetSelectedCatalogItem()
        {
            return profileCatalog.A().C();
        }

        public void SetSelectedCatalogItem(ChoiceKind? value)
        {
            profileCatalog.A().A(value);
        }

        public Func<Status.SteelSection, bool> GetMaterialFilter()
        {
            return GetViewModel()?.GetMaterialFilter();
        }

        public void SetMaterialFilter(Func<Status.SteelSection, bool> value)
        {
            if (GetViewModel() != null)
                GetViewModel().SetMaterialFilter(value);
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            // For example, with no profile selected but a non-blank material set, the result is
            // true; with neither set, it is false.
            DialogResult = GetViewModel().GetSelectedProfile() != null || !string.IsNullOrWhiteSpace(GetViewModel().SelectedMaterial);
        }
    }
}
