namespace WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui.Controls.TogglePanel
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Input;
    using Adapters;
    using ImageConversion;
    using Measurement;
    using DelegateCommand = FavoriteContracts.RelayCommand;

    /// <summary>
    /// Модель представления для управляющего элемента
    /// <see cref="ToggleWrapPanelContainer"/>
    /// </summary>
    public class ToggleWrapPanelContainerViewModel : INotifyPropertyChanged
    {
        #region Поля

        private readonly ObservableCollection<ToggleItem> _options = new ObservableCollection<ToggleItem>();
        /// <summary>
        /// Backs ButtonWidth. Both sizes start at 50 until the container constructor overrides
        /// them.
        /// </summary>
        private double _buttonUid = 50;
        private double _buttonHeight = 50;
        private bool _isToggleSelection;
        private ToggleItem _selected;

        #endregion // Поля

        #region События

        /// <summary>
        /// Событие смены выбора
        /// </summary>
        public event EventHandler<object> SelectedChanged;

        /// <summary>
        /// Событие изменения свойства
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion // События

        #region Свойства

        /// <summary>
        /// Элементы контрола
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = true)]
        public ObservableCollection<ToggleItem> Options
        {
            get { return _options; }
        }

        /// <summary>
        /// Ширина элемента контрола.
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = true)]
        public double ButtonWidth
        {
            get
            {
                return _buttonUid;
            }
            set
            {
                // Небольшая точность, чтоб не пересчитываь чаще необходимого
                if (Math.Abs(_buttonUid - value) < 0.01)
                    return;

                _buttonUid = value;

                _onPropertyChanged(nameof(ButtonWidth));
            }
        }

        /// <summary>
        /// Высота элемента контрола.
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = true)]
        public double ButtonHeight
        {
            get
            {
                return _buttonHeight;
            }
            set
            {
                // Небольшая точность, чтоб не пересчитываь чаще необходимого
                if (Math.Abs(_buttonHeight - value) < 0.01)
                    return;

                _buttonHeight = value;

                _onPropertyChanged(nameof(ButtonHeight));
            }
        }

        /// <summary>
        /// Выбранный элемент
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = true)]
        public ToggleItem Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                // There is no equality check, so assigning the current item again still raises
                // PropertyChanged and SelectedChanged. Null is the "nothing selected" value.
                _selected = value;
                _onPropertyChanged(nameof(Selected));
                SelectedChanged?.Invoke(this, _selected);
            }
        }

        /// <summary>
        /// Команда выбора. для использования из XAML
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = true)]
        public ICommand SelectCommand
        {
            get
            {
                return new DelegateCommand(_select, null);
            }
        }

        #endregion // Свойства

        #region Методы

        private static ToggleItem _mapToItem(RibbonItemInfo option)
        {
            var toggleItem = new ToggleItem();

            // Content is taken as either a string or a Bitmap. Any other type leaves both
            // DisplayText and Image null, so the template shows an empty picture.
            if (option.Content is string str)
                toggleItem.DisplayText = str;
            else if (option.Content is Bitmap image)
                toggleItem.Image = image.ToImageSource();
            
            // SelectByValue and SetImage match options by this tag.
            toggleItem.ValueTag = option.Type;
            toggleItem.Tooltip = option.ToolTip;

            return toggleItem;
        }

        /// <summary>
        /// Добавить опцию
        /// </summary>
        /// <param name="optionInfo">Описание добавляемой опции</param>
        public void AddOption(RibbonItemInfo optionInfo)
        {
            var item = _mapToItem(optionInfo);
            _options.Add(item);
        }

        /// <summary>
        /// Установка выбора
        /// </summary>
        /// <param name="valueTag">Тег-значение выбираемого элемента</param>
        public void SelectByValue(object valueTag)
        {
            foreach (ToggleItem toggleItem in _options)
            {
                // The item's tag does the comparison, so a null valueTag matches no item whose tag
                // is set and ends in Selected = null.
                if (!toggleItem.ValueTag.Equals(valueTag))
                    continue;

                Selected = toggleItem;
                return;
            }

            // When nothing matches, the selection is cleared rather than kept.
            Selected = null;
        }

        /// <summary>
        /// Метод вызывается для обработки события изменения свойства
        /// </summary>
        /// <param name="propertyName">Имя свойства</param>
        private void _onPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Метод обработки ввыбора пункта
        /// </summary>
        /// <param name="pTag">Выбранный элемент</param>
        private void _select(object pTag)
        {
            var toggleItem = pTag as ToggleItem;

            // In toggle mode, clicking the already selected item clears the selection. Otherwise
            // the clicked item is selected again and the events fire again.
            if (toggleItem != null && _isToggleSelection && toggleItem.Equals(Selected))
            {
                SelectByValue(null);
                return;
            }

            // This is a direct cast: a non-null parameter that is not a ToggleItem throws
            // InvalidCastException, and null clears the selection.
            Selected = (ToggleItem)pTag;
        }

        /// <summary>
        /// Метод установки флага режима переключения типа контрола
        /// </summary>
        /// <param name="isToggleSelection">если true, то управляющий элемент будет действовать,
        /// как <see cref="System.Windows.Controls.Button"/> в режиме тоггла</param>
        public void SetAllowDeselect(bool isToggleSelection)
        {
            _isToggleSelection = isToggleSelection;
        }

        /// <summary>
        /// Метод изменения картинки опции
        /// </summary>
        /// <param name="valueTag">Тег-значение опции</param>
        /// <param name="image">Новая картинка</param>
        public void SetImage(object valueTag, Bitmap image)
        {
            foreach (ToggleItem item in Options)
            {
                // Both tags are unboxed as int, so this requires boxed int tags; any other tag
                // type throws InvalidCastException.
                if ((int)item.ValueTag != (int)valueTag)
                    continue;

                // Only the first option with this tag is updated, and nothing changes when no tag
                // matches.
                item.Image = image.ToImageSource();
                return;
            }
        }

        #endregion // Методы
    }
}
