/*
 * Holds the state behind the radio group view: the option list, its orientation, the selected
 * option and a per-instance Guid exposed as GroupName. SelectCommand routes a chosen ChoiceItem
 * into SelectedRadio, whose setter raises PropertyChanged and then SelectionChanged, which the
 * hosting container forwards. Orientation and SelectedRadio raise notifications only when their
 * value changes.
 */
using FavoriteContracts;
using m;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Input;
using App.Strings;

namespace WELBETOR.RalreRio.Plugins.RodsConnections.Controls
{
    public class RadioPanelViewModel : INotifyPropertyChanged
    {
        [Obfuscation(Exclude = true)]
        public Guid GroupName => RadioGroupName;

        /// <summary>
        /// Generated once per instance and never changed, so each view model has its own GroupName.
        /// </summary>
        private readonly Guid RadioGroupName = Guid.NewGuid();
        public event EventHandler<object> SelectionChanged;

        private Orientation _orientation;

        private ChoiceItem _selectedRadio;

        [Obfuscation(Exclude = true)]
        public Orientation Orientation
        {
            get => _orientation;
            set
            {
                if (value == _orientation)
                    return;

                _orientation = value;

                OnPropertyChanged(StringTable.GetString493());
            }
        }
        
        [Obfuscation(Exclude = true)]
        public ObservableCollection<ChoiceItem> Options { get; private set; } = new ObservableCollection<ChoiceItem>();

        [Obfuscation(Exclude = true)]
        public ChoiceItem SelectedRadio
        {
            get => _selectedRadio;
            set
            {
                // Compared by reference, so an equal but distinct ChoiceItem instance still counts
                // as a change, while reselecting the current item raises nothing.
                if (!ReferenceEquals(_selectedRadio, value))
                {
                    _selectedRadio = value;
                    OnPropertyChanged(StringTable.GetString494());
                    SelectionChanged?.Invoke(this, _selectedRadio);
                }
            }
        }

        /// <summary>
        /// A new RelayCommand is created on every read of SelectCommand.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public ICommand SelectCommand => new RelayCommand(SelectOption, null);

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void ReplaceOptions(System.Collections.Generic.List<ChoiceItem> options)
        {
            // Options is cleared before the new items are added one by one, and SelectedRadio is
            // left as it was; a null list throws after the clear.
            Options.Clear();
            options.ForEach(AddOption);
        }

        public void SetOrientation(Orientation orientation)
        {
            Orientation = orientation;
        }
        
        private void SelectOption(object obj)
        {
            if (obj is ChoiceItem radio)
                SelectedRadio = radio;
        }

        private void AddOption(ChoiceItem option) => Options.Add(option);
    }
}
