/*
 * Runs the dialog for editing a custom steel section: it sets localized texts and the icon, binds
 * a ProfileEditViewModel built from the section and the repository, and closes with true on save
 * only when the view model finds no duplicate, or with false on cancel.
 */
using CustomProfile = Status.SteelSection;
using DocumentQuery = Profiles.IRecordRepository;
using System.Windows;

using WELBETOR.RalreRio.Beams.Profiles.Domain;
using WELBETOR.RalreRio.Beams.Profiles.Storage;
using WELBETOR.RalreRio.Settings;
using WELBETOR.RalreRio.IoC;
using DocumentAccess;
using ProfileViewModels;

namespace WELBETOR.RalreRio.MetalRod.Profiles.Custom.Ui
{
    /// <summary>
    /// Логика взаимодействия для EditCustomProfileWindow.xaml
    /// </summary>
    public partial class EditCustomProfileWindow : Window
    {
        public EditCustomProfileWindow(CustomProfile customProfile, DocumentQuery dbCustomProfile)
        {
            InitializeComponent();

            Title = DialogResources.EditProfileWindowTitle;
            Icon = IconLoader.Load(AssetPaths.GetProfileIconPath());
            SaveButton.Content = DialogResources.SaveButtonText;
            CancelButton.Content = DialogResources.CancelButtonText;
            // The view model is created after InitializeComponent, so the XAML bindings resolve
            // against it once it is assigned.
            this.DataContext = new ProfileEditViewModel(customProfile, dbCustomProfile);
        }

        /// <summary>
        /// Returns null if DataContext holds any other type.
        /// </summary>
        public ProfileEditViewModel GetViewModel() => DataContext as ProfileEditViewModel;

        /// <summary>
        /// Saving with a duplicate or without a view model keeps the dialog open.
        /// </summary>
        private void OnClickCreateCustomProfile(object sender, RoutedEventArgs e)
        {
            if (this.GetViewModel()?.HasDuplicate() != false)
            {
                return;
            }

            // Setting DialogResult closes a dialog opened with ShowDialog.
            DialogResult = true;
        }

        private void OnClickCloseWindow(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
