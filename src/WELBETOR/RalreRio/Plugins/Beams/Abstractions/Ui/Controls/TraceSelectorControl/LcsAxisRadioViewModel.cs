namespace WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui.Controls.TraceSelectorControl {
    using Adapters;
    using App.BeamSpacing;
    using WELBETOR.RalreRio.Shared.Classes;
    using Resources;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Reflection;
    using System.Windows.Input;
    using DelegateCommand = FavoriteContracts.RelayCommand;
 /// <summary>
    /// Класс описывает модель представления выбора оси ЛСК
    /// </summary>
    public class LcsAxisRadioViewModel : INotifyPropertyChanged {
        #region Fields

        /// <summary>
        /// Kept as a private delegate so subscription goes only through AddSelectedChanged and
        /// RemoveSelectedChanged.
        /// </summary>
        private EventHandler<LCSOrientation> selectedChanged;
        private LCSOrientation _Selected;

        #endregion

        #region Public events

        /// <summary>
        /// Подписывает обработчик на изменение выбранного варианта
        /// </summary>
        /// <param name="handler">Обработчик</param>
        public void AddSelectedChanged(EventHandler<LCSOrientation> handler) {
            selectedChanged += handler;
        }

        /// <summary>
        /// Отписывает обработчик от изменения выбранного варианта
        /// </summary>
        /// <param name="handler">Обработчик</param>
        public void RemoveSelectedChanged(EventHandler<LCSOrientation> handler) {
            selectedChanged -= handler;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Варианты выбора
        /// </summary>
        [Obfuscation(Exclude = true)]
        public ObservableCollection<KeyValuePair<LCSOrientation, string>> Options { get; private set; }

        /// <summary>
        /// Выбранный вариант
        /// </summary>
        [Obfuscation(Exclude = true)]
        public LCSOrientation Selected {
            get {
                return _Selected;
            }
            set {
                _Selected = value;
                // The setter never compares old and new values, so assigning the same axis still
                // raises PropertyChanged and selectedChanged; a click on the already chosen button
                // therefore reapplies that axis.
                RaisePropertyChanged(global::Resources.BeamPanels.StringTable.ResourceString003());
                // Subscribers run after the backing field is stored, so reading Selected inside a
                // handler returns the new axis.
                selectedChanged?.Invoke(this, _Selected);
            }
        }

        /// <summary>
        /// Команда выбора
        /// </summary>
        [Obfuscation(Exclude = true)]
        public ICommand ClickCommand { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Конструктор.
        /// Инициализирует значения свойств по умолчанию
        /// </summary>
        public LcsAxisRadioViewModel() {
            // The order of the entries fixes the order of the X, Y and Z buttons, and each key is
            // what ClickCommand passes back to OnSelect.
            Options = new ObservableCollection<KeyValuePair<LCSOrientation, string>>() {
                new KeyValuePair<LCSOrientation, string>(LCSOrientation.XAxis, UiResources.ResourceText171()),
                new KeyValuePair<LCSOrientation, string>(LCSOrientation.YAxis, UiResources.ResourceText173()),
                new KeyValuePair<LCSOrientation, string>(LCSOrientation.ZAxis, UiResources.ResourceText175())
            };

            // CanExecute accepts only an LCSOrientation argument, which keeps the cast in OnSelect
            // from failing on a null or foreign parameter.
            ClickCommand = new DelegateCommand(OnSelect, x => (x is LCSOrientation));
        }

        #endregion

        #region Обработка события OnPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Метод вызывает событие PropertyChanged
        /// </summary>
        /// <param name="propertyName">Название изменившегося свойства</param>
        protected virtual void RaisePropertyChanged([global::System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) => this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Метод используется для автонотификации об изменении свойства
        /// </summary>
        /// <typeparam name="T">Тип свойства</typeparam>
        /// <param name="backingField">Поле, которое хранит значение свойства</param>
        /// <param name="value">Новое значение свойства</param>
        /// <param name="propertyName">Название изменившегося свойства</param>
        /// <returns>Признак изменения значения</returns>
        protected bool SetField<T>(ref T backingField, T value, [global::System.Runtime.CompilerServices.CallerMemberName] String propertyName = null) {
            // Returns false without notifying when the value is unchanged, so bindings see no
            // redundant updates.
            if(EqualityComparer<T>.Default.Equals(backingField, value))
                return false;
            backingField = value;
            this.RaisePropertyChanged(propertyName);
            return true;
        }

        #endregion

        #region Методы обработки команд

        /// <summary>
        /// Routes the click through the Selected setter so both notifications fire.
        /// </summary>
        private void OnSelect(object arg) => this.Selected = (LCSOrientation)arg;

        #endregion
    }
}
