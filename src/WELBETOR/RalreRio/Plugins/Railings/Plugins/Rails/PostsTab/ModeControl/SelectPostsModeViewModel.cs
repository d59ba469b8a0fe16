/*
 * Holds which BendKind mode is selected for posts, for a view to bind to. The view runs
 * ChangeModeCommand with a BendKind parameter, such as one of the two tag values, and the command
 * assigns it to SelectedMode. An actual change raises PropertyChanged for SelectedMode and then
 * SelectedModeChanged, in that order, while assigning the current value again raises neither.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using BendKind = Gui.BendKind;
using DelegateCommand = FavoriteContracts.RelayCommand;

namespace WELBETOR.RalreRio.Plugins.Railings.Plugins.Rails.PostsTab.ModeControl
{
    public class SelectPostsModeViewModel : INotifyPropertyChanged
    {
        #region Events

        /// <summary>
        /// Receives the new mode, and fires only after PropertyChanged for SelectedMode has been
        /// raised.
        /// </summary>
        public EventHandler<BendKind> SelectedModeChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events

        #region Private Fields

        private BendKind _selectedMode;
        private readonly DelegateCommand _changeModeCommand;

        #endregion Private Fields

        #region Public Constructors

        public SelectPostsModeViewModel()
        {
            // The predicate reports the command executable only for a BendKind parameter; null or
            // any other type yields false.
            _changeModeCommand = new DelegateCommand(ChangeMode, o => o is BendKind);
        }

        #endregion Public Constructors

        #region Properties

        [Obfuscation(Exclude = true)]
        public BendKind SelectedMode
        {
            get { return _selectedMode; }
            set
            {
                if (SetProperty(ref _selectedMode, value))
                    SelectedModeChanged?.Invoke(this, value);
            }
        }

        [Obfuscation(Exclude = true)]
        public DelegateCommand ChangeModeCommand
        {
            get { return _changeModeCommand; }
        }

        /// <summary>
        /// Fixed values a view can pass as the command parameter, one per mode choice.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public BendKind GeneratorRadioTag { get; } = BendKind.Generator;

        [Obfuscation(Exclude = true)]
        public BendKind DesignerRadioTag { get; } = BendKind.Designer;

        #endregion Properties

        #region Methods

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Uses T's default equality, so an equal value leaves the field unchanged, returns
            // false and notifies nobody.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        private void ChangeMode(object parameter)
        {
            // Unboxing throws if the parameter is null or not a BendKind.
            SelectedMode = (BendKind)parameter;
        }

        #endregion Methods
    }
}
