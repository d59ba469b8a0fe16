/*
 * Holds the trim modes offered by one trim picker and reports which one is chosen. RebuildOptions
 * fills Options from one of two icon tables, picked by the individual-mode flag, and takes each
 * tooltip from a shared hint table keyed by mode. A pick arrives through SelectTrimModeCommand or
 * a write to Selected. A non-null value raises TrimChanged with this view model as sender, so
 * listeners can call GetParameter to learn which parameter the pick is for.
 */
using BeamOnPathFavorites;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using WELBETOR.RalreRio.Plugins.Beams;

namespace WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.Trimming
{
    using an;
    using BitmapImageConverter = c.IconProvider;
    using RelayCommand = FavoriteContracts.RelayCommand;

    public class BeamsOnPathTrimIndividualViewModel : INotifyPropertyChanged
    {
        [Obfuscation(Exclude = true)]
        public ObservableCollection<KeyValuePair<SelectionMode, TrimModeDisplay>> Options { get; private set; } =
            new ObservableCollection<KeyValuePair<SelectionMode, TrimModeDisplay>>();
        #region Локальные поля
        private ObjectEventArgs _parameter;
        /// <summary>
        /// Starts false, so the constructor builds the three options without Default.
        /// </summary>
        private bool _isIndividualMode;
        private SelectionMode? _optionValue;

        /// <summary>
        /// Used when individual mode is on; this is the only set that includes
        /// SelectionMode.Default.
        /// </summary>
        private readonly KeyValuePair<SelectionMode, System.Drawing.Bitmap>[] _trimSettingButtons =
            new[]
            {
                new KeyValuePair<SelectionMode, System.Drawing.Bitmap>(SelectionMode.Default, TrimIcons.full_individual_trim),
                new KeyValuePair<SelectionMode, System.Drawing.Bitmap>(SelectionMode.Offset, TrimIcons.offset_individual_trim),
                new KeyValuePair<SelectionMode, System.Drawing.Bitmap>(SelectionMode.Through, TrimIcons.through_individual_trim),
                new KeyValuePair<SelectionMode, System.Drawing.Bitmap>(SelectionMode.NoTrim, TrimIcons.no_individual_trim)
            };

        private readonly KeyValuePair<SelectionMode, System.Drawing.Bitmap>[] _trimSettingButtonsNoDefault =
    new[]
    {
                new KeyValuePair<SelectionMode, System.Drawing.Bitmap>(SelectionMode.Offset, TrimIcons.offsetSplit_individual_trim),
                new KeyValuePair<SelectionMode, System.Drawing.Bitmap>(SelectionMode.Through, TrimIcons.throughSplit_individual_trim),
                new KeyValuePair<SelectionMode, System.Drawing.Bitmap>(SelectionMode.NoTrim, TrimIcons.noSplit_individual_trim)
    };

        /// <summary>
        /// RebuildOptions uses Single on this table, so each mode in either icon set needs exactly
        /// one entry here or the rebuild throws.
        /// </summary>
        private readonly KeyValuePair<SelectionMode, string>[] _trimSettingButtonHints =
            new[]
            {
                new KeyValuePair<SelectionMode, string>(SelectionMode.Default, StringResources.ResourceText18()),
                new KeyValuePair<SelectionMode, string>(SelectionMode.Offset, StringResources.ResourceText04()),
                new KeyValuePair<SelectionMode, string>(SelectionMode.Through, StringResources.ResourceText15()),
                new KeyValuePair<SelectionMode, string>(SelectionMode.NoTrim, StringResources.ResourceText14())

            };
        #endregion
        public BeamsOnPathTrimIndividualViewModel()
        {

            // Selected = null afterwards raises PropertyChanged but no TrimChanged, so nothing is
            // reported at creation.
            RebuildOptions();
            Selected = null;
            // A null or non-SelectionMode command parameter keeps the command disabled.
            SelectTrimModeCommand = new RelayCommand(SelectTrimModeCommand_Execute, arg => arg is SelectionMode);
        }
        public ObjectEventArgs GetParameter()
        {
            return _parameter;
        }
        public void SetParameter(ObjectEventArgs parameter)
        {
            _parameter = parameter;
        }
        public bool GetIsIndividualMode()
        {
            return _isIndividualMode;
        }
        public void SetIndividualMode(bool isIndividualMode)
        {
            // Returning on an unchanged value avoids clearing and refilling the bound Options for
            // nothing.
            if (isIndividualMode == _isIndividualMode)
                return;
            _isIndividualMode = isIndividualMode;
            RebuildOptions();
        }
        /// <summary>
        /// Метод заполняет коллекцию с вариантами обрезки в зависимости от режима
        /// </summary>
        public void RebuildOptions()
        {
            Options.Clear();
            // With individual mode on this gives four options starting with Default; with it off,
            // three starting with Offset.
            var _trimSettings = GetIsIndividualMode() ? _trimSettingButtons : _trimSettingButtonsNoDefault;
            foreach (var item in _trimSettings)
            {
                ImageSource icon = BitmapImageConverter.A(item.Value);
                string tooltip = _trimSettingButtonHints.Single(hint => hint.Key == item.Key).Value;
                Options.Add(new KeyValuePair<SelectionMode, TrimModeDisplay>(item.Key, new TrimModeDisplay(icon, tooltip)));
            }
        }

        [Obfuscation(Exclude = true)]
        public SelectionMode? Selected
        {
            get => _optionValue;
            // Every non-null write raises TrimChanged, even if the value is unchanged, and the
            // property name comes from ApplicationSession rather than the caller name.
            set
            {
                _optionValue = value;
                OnPropertyChanged(ApplicationSession.SelectedPropertyName());
                if (value != null)
                    TrimChanged?.Invoke(this, new TrimModeEventArgs(_optionValue.Value));
            }
        }
        /// <summary>
        /// Команда, при вызове которой обновляется выбранный режим
        /// </summary>
        [Obfuscation(Exclude = true)]
        public RelayCommand SelectTrimModeCommand { get; private set; }
        public void ClearSelection()
        {
            // Since the value is null, no TrimChanged is raised, so the selector control can clear
            // this without switching separate mode back off.
            Selected = null;
        }
        #region Подобие событий 
        public event EventHandler<TrimModeEventArgs> TrimChanged;
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #region Private methods
        #region Команды
        void SelectTrimModeCommand_Execute(object arg)
        {
            // The cast relies on CanExecute letting only SelectionMode values through.
            Selected = (SelectionMode)arg;
        }
        #endregion
        #endregion
    }
}
