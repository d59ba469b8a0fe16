/*
 * Wraps one profile found in the archive as a row of the import dialog. It keeps the profile and
 * whether a match already exists in the repository, and exposes abbreviation, name and standard
 * for display. Its selection flag raises PropertyChanged, so the bound check box and the window's
 * select-all toggle stay in step.
 */
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using RodProfile = Status.SteelSection;
using ProfileImport;

namespace WELBETOR.RalreRio.Plugins.Import.Tm3da.Windows
{
    [Obfuscation(Exclude = true)]
    public class ImportedProfileViewModel : INotifyPropertyChanged
    {
        private bool _isSelected;

        [Obfuscation(Exclude = true)]
        public string AlreadyExistsText { get; private set; }

        [Obfuscation(Exclude = true)]
        public string NameText { get; private set; }

        [Obfuscation(Exclude = true)]
        public string StandardText { get; private set; }

        public ImportedProfileViewModel(RodProfile profile, bool existsInRepository)
        {
            AlreadyExistsText = ImportResources.AlreadyExistsMessage;
            NameText = ImportResources.NameLabel;
            StandardText = ImportResources.StandardLabel;
            
            Profile = profile;
            ExistsInRepository = existsInRepository;
            // New profiles start ticked and existing ones start cleared, so by default only new
            // profiles are saved.
            IsSelected = !existsInRepository;
        }

        [Obfuscation(Exclude = true)]
        public RodProfile? Profile { get; }

        [Obfuscation(Exclude = true)]
        public bool ExistsInRepository { get; }

        [Obfuscation(Exclude = true)]
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // An unchanged value raises no event, so select-all notifies only the rows that
                // actually flip.
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        [Obfuscation(Exclude = true)]
        public string? Abbreviation => Profile?.Description?.Abbreviation;

        [Obfuscation(Exclude = true)]
        public string? Name => Profile?.Description?.Name;

        [Obfuscation(Exclude = true)]
        public string? Standard => Profile?.Description?.Standard;

        public event PropertyChangedEventHandler? PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
