/*
 * Backs the import dialog with the rows as an observable collection, a select-all command and the
 * highlighted row. Changing the highlighted row opens that profile's file in the preview control
 * and pushes its computed section values into it as variables. SelectedProfiles is recomputed from
 * the rows' IsSelected flags on each read, so it reflects single ticks and select-all alike.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using RodProfile = Status.SteelSection;
using RelayCommand = FavoriteContracts.RelayCommand;
using PreviewVariable = App.Commands.VariableEntry;
using WELBETOR.RalreRio.CAD.Ui.Controls.DocumentPreview;
using WELBETOR.RalreRio.Plugins.Core.AutomationVariables;
using ProfileImport;

namespace WELBETOR.RalreRio.Plugins.Import.Tm3da.Windows
{
    [Obfuscation(Exclude = true)]
    public class Tm3daImportProfilesWindowViewModel : INotifyPropertyChanged
    {
        private ImportedProfileViewModel? _selectedProfile;

        [Obfuscation(Exclude = true)]
        public string SelectAllButtonText { get; private set; }

        [Obfuscation(Exclude = true)]
        public string OkText { get; private set; }

        [Obfuscation(Exclude = true)]
        public string CancelText { get; private set; }

        [Obfuscation(Exclude = true)]
        public ObservableCollection<ImportedProfileViewModel> Profiles { get; }

        public DocumentPreviewViewModel PreviewContext { get; }

        [Obfuscation(Exclude = true)]
        public ImportedProfileViewModel? SelectedProfile
        {
            get => _selectedProfile;
            set
            {
                // Only a real change of row reloads the preview; setting the same row again does
                // nothing.
                if (!SetField(ref _selectedProfile, value))
                {
                    return;
                }

                UpdatePreview();
            }
        }

        [Obfuscation(Exclude = true)]
        public RelayCommand SelectAllCommand { get; }

        public Tm3daImportProfilesWindowViewModel(IEnumerable<ImportedProfileViewModel?>? profiles, DocumentPreviewViewModel? previewContext)
        {
            SelectAllButtonText = ImportResources.SelectAllLabel;
            OkText = ImportResources.OkLabel;
            CancelText = ImportResources.CancelLabel;
            
            // A null sequence becomes an empty collection; the rows are copied once into it.
            Profiles = new ObservableCollection<ImportedProfileViewModel>(profiles ?? Enumerable.Empty<ImportedProfileViewModel>());
            PreviewContext = previewContext;
            SelectAllCommand = new RelayCommand(
                _ =>
                {
                    // Select-all acts on every row, not on the highlighted one.
                    ToggleSelection(Profiles);
                },
                null);
        }

        /// <summary>
        /// A new array on each read, so callers hold a snapshot that later ticks do not change.
        /// </summary>
        public IReadOnlyList<ImportedProfileViewModel> SelectedProfiles => Profiles.Where(p => p.IsSelected).ToArray();

        private void ToggleSelection(IEnumerable<ImportedProfileViewModel>? items)
        {
            if (items == null)
            {
                return;
            }

            // Materialized at most once, so Count, Any and the loop share one list.
            var profilesToUpdate = items as IList<ImportedProfileViewModel> ?? items.ToList();
            if (profilesToUpdate.Count == 0)
            {
                return;
            }

            // If any row is unticked, all rows become ticked; only when every row is ticked are
            // all rows cleared. Example: three rows with one unticked become three ticked, and a
            // second press clears all three.
            var hasUnselected = profilesToUpdate.Any(vm => !vm.IsSelected);

            foreach (var item in profilesToUpdate)
            {
                item.IsSelected = hasUnselected;
            }
        }
        private void UpdatePreview()
        {
            // Nothing happens without a preview view-model or without a profile on the row; a
            // blank FilePath also stops before any document is opened.
            if (PreviewContext == null || SelectedProfile?.Profile == null)
            {
                return;
            }

            var filePath = SelectedProfile.Profile.FilePath;
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return;
            }

            // The file is opened first, and the variables are then sent to the same preview
            // context.
            PreviewContext.OpenDocument(filePath, "3D_view", false, null);
            UpdateVariables(SelectedProfile.Profile);
        }

        private void UpdateVariables(RodProfile profile)
        {
            // Eight values, from area to width, are read from one ProfileVariables built over the
            // profile and sent in a single ApplyVariables call.
            var profileValuesModel = new ProfileVariables(profile, null, null, "MainDocument");
            var variables = new[]
            {
                new PreviewVariable (Variables.ProfileArea, profileValuesModel.Area),
                new PreviewVariable (Variables.ProfileHeight, profileValuesModel.Height),
                new PreviewVariable (Variables.ProfileMass, profileValuesModel.Mass),
                new PreviewVariable (Variables.ProfileName, profileValuesModel.Name),
                new PreviewVariable (Variables.ProfileRadius, profileValuesModel.Radius),
                new PreviewVariable (Variables.ProfileTransitionRadius, profileValuesModel.TransitionRadius),
                new PreviewVariable (Variables.ProfileUMeter, profileValuesModel.UMeter),
                new PreviewVariable (Variables.ProfileWidth, profileValuesModel.Width),
            };

            PreviewContext.ApplyVariables(variables);
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
        {
            // The row type does not override Equals, so this is reference equality, and
            // reselecting the same row object returns false.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            // The field is written before the event fires, so handlers that read the property see
            // the new value.
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
