/*
 * Holds the separate-mode switch state and the current object selection for the trim panel. The
 * toggle command can only switch separate mode on; it is switched off by writing
 * IsSeparatlyModeChecked directly. Each real change of that flag raises PropertyChanged and then
 * TrimModeChanged with the new value. UpdateSelection stores the filter and announces it through
 * SelectionChanged, and GetSelection returns the last one stored, or null before any.
 */
using BeamOnPathFavorites;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System;
using System.Reflection;
using WELBETOR.RalreRio.Plugins.Beams;
using System.ComponentModel;

namespace WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.Trimming
{
    using an;
    using BitmapImageConverter = c.IconProvider;
    using RelayCommand = FavoriteContracts.RelayCommand;

    public class BeamsOnPathTrimSelectorViewModel : INotifyPropertyChanged
    {
        private ObjectFilter _selection;
        public ObjectFilter GetSelection()
        {
            return _selection;
        }
        [Obfuscation(Exclude = true)]
        public ImageSource CustomTrimImg
        {
            get { return _customTrimImg; }
            // Set only in the constructor; this setter raises no change notification.
            private set { _customTrimImg = value; }
        }
        private bool _isSeparatlyModeChecked = false;
        #region Локальные поля
        private ImageSource _customTrimImg;
        public BeamsOnPathTrimSelectorViewModel()
        {
            CustomTrimImg = BitmapImageConverter.A(TrimIcons.standardTrim_white);
            // The command is enabled only when its parameter is a ToggleButton; the argument is
            // not otherwise used.
            TrimModeSeparatelyCommand = new RelayCommand(TrimModeSeparatelyCommand_Execute, arg => arg is ToggleButton);

        }
        #endregion
        [Obfuscation(Exclude = true)]
        public bool IsSeparatlyModeChecked
        {
            get
            {
                return _isSeparatlyModeChecked;
            }
            set
            {
                // Unchanged values return early, so neither event fires twice for the same state.
                if (value == _isSeparatlyModeChecked)
                    return;
                _isSeparatlyModeChecked = value;
                OnPropertyChanged(ApplicationSession.SeparatelyModePropertyName());
                TrimModeChanged?.Invoke(this, IsSeparatlyModeChecked);
            }
        }
        /// <summary>
        /// Передать в компонент набор параметров и их настроек для заполнения таблицы и режима позиции
        /// </summary>
        /// <param name="selection"></param>
        public void UpdateSelection(ObjectFilter selection)
        {
            _selection = selection;
            // Listeners get a new ProfileHolder built from the selection just stored; a null
            // selection still raises the event.
            SelectionChanged?.Invoke(this, new ProfileHolder(GetSelection()));
        }
        [Obfuscation(Exclude = true)]
        public string IndividualTrimmingModeTooltip => StringResources.ResourceText02();
        /// <summary>
        /// Команда, которая обрабатывает состояние чекбокса
        /// </summary>
        [Obfuscation(Exclude = true)]
        public RelayCommand TrimModeSeparatelyCommand { get; private set; }
        #region Подобие событий 
        public event EventHandler<bool> TrimModeChanged;
        public event EventHandler<ProfileHolder> SelectionChanged;
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #region Private methods
        #region Команды
        void TrimModeSeparatelyCommand_Execute(object arg)
        {
            // A click while already on does nothing, so the command never turns separate mode off:
            // false becomes true, and true stays true.
            if (!IsSeparatlyModeChecked)
                IsSeparatlyModeChecked = !_isSeparatlyModeChecked;
        }
        #endregion
        #endregion
    }
}
