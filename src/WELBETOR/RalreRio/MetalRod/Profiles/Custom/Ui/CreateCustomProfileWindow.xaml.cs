/*
 * Code-behind of the profile creation dialog. The constructor builds CustomProfileViewModel around
 * the preview control's view model and sets the resource texts and icon. Either confirm button
 * closes the dialog with a true result unless a duplicate is reported, and the caller reads which
 * one was used through IsCreatingDrawing after ShowDialog returns.
 */
using CustomProfile = Status.SteelSection;
using DocumentQuery = Profiles.IRecordRepository;
using System;
using System.Windows;

using NLog;

using WELBETOR.RalreRio.Beams.Profiles.Domain;
using WELBETOR.RalreRio.Beams.Profiles.Storage;
using WELBETOR.RalreRio.Settings;
using WELBETOR.RalreRio.IoC;
using DocumentAccess;
using ProfileViewModels;

namespace WELBETOR.RalreRio.MetalRod.Profiles.Custom.Ui
{
    /// <summary>
    /// Interaction logic for CreateCustomProfileWindow.xaml
    /// </summary>
    public partial class CreateCustomProfileWindow : Window, IDisposable
    {
        private bool _isCreatingDrawing;

        public CreateCustomProfileWindow(CustomProfile customProfile, ILogger logger, DocumentQuery dbCustomProfile)
        {
            InitializeComponent();

            // The view model shares the preview control's view model, so drawings it loads appear
            // in this window's preview.
            DataContext = new CustomProfileViewModel(customProfile, PreviewControl.GetViewModel(), logger, dbCustomProfile);
            ParametersGroup.Header = DialogResources.ParametersHeader;
            DimensionsGroup.Header = DialogResources.DimensionsHeader;
            PreviewGroup.Header = DialogResources.PreviewHeader;
            CancelButton.Content = DialogResources.CancelButtonText;
            CreateDrawingButton.Content = DialogResources.CreateDrawingButtonText;
            CreateProfileButton.Content = DialogResources.CreateProfileButtonText;
            this.Title = DialogResources.CreateProfileWindowTitle;
            _isCreatingDrawing = false;
            this.Icon = IconLoader.Load(AssetPaths.GetProfileIconPath());
        }

        public CustomProfileViewModel GetViewModel() => DataContext as CustomProfileViewModel;

        private void ClickCloseWindow(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void ClickCreateCustomProfile(object sender, RoutedEventArgs e)
        {
            // A null view model also stops here, because null != false is true; only a definite
            // false from HasDuplicate lets the dialog close.
            if (this.GetViewModel()?.HasDuplicate() != false)
            {
                return;
            }

            DialogResult = true;
        }

        private void CreateDraftingButtonOnClick(object sender, RoutedEventArgs e)
        {
            if (this.GetViewModel()?.HasDuplicate() != false)
            {
                return;
            }

            // The flag is set before DialogResult, which closes the dialog, so the caller sees it
            // once ShowDialog returns.
            _isCreatingDrawing = true;
            DialogResult = true;
        }

        public void Dispose()
        {
            // Only the preview control is released here.
            PreviewControl?.Dispose();
        }

        public bool IsCreatingDrawing() => _isCreatingDrawing;
    }
}
