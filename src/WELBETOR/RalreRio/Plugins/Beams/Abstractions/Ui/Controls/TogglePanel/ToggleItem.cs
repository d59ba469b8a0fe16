namespace WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui.Controls.TogglePanel
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Media;

    /// <summary>
    /// Элемент контрола
    /// </summary>
    /// <remarks>
    /// Если в DisplayText укзано значение, то оно первично и картинка в Image будет проигнорирована.
    /// </remarks>
    [global::System.Reflection.Obfuscation(Exclude = true)]
    public class ToggleItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Событие изменения свойства
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region Поля

        private ImageSource _image;
        private string _displayText;

        #endregion // Поля

        #region Свойства

        /// <summary>
        /// Для ваполнения хита в ToolTip
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = true)]
        public string DisplayText
        {
            get
            {
                return _displayText;
            }
            set
            {
                // Assigning the same text raises no PropertyChanged. The template shows the
                // picture only while this is null; an empty string still hides the picture and
                // shows blank text.
                if (value == _displayText)
                {
                    return;
                }

                _displayText = value;

                OnPropertyChanged(nameof(DisplayText));
            }
        }

        /// <summary>
        /// Тег-значение для хранения типа значения колонки
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = true)]
        public object ValueTag { get; set; }

        /// <summary>
        /// Хинт
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = true)]
        public string Tooltip { get; set; }

        /// <summary>
        /// Собственно, картинка
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = true)]
        public ImageSource Image
        {
            get
            {
                return _image;
            }
            set
            {
                // Null is ignored, so once a picture is set it can only be replaced, never
                // cleared.
                if (value == null || _image == value)
                    return;

                _image = value;

                OnPropertyChanged(nameof(Image));
            }
        }

        #endregion // Свойства

        #region Методы

        /// <summary>
        /// Метод вызывается для обработки события изменения свойства
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // propertyName defaults to the caller's member name through CallerMemberName; the
            // setters above pass it explicitly.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Метод проверяет на наличия значения и вызывает обработку события изменения свойства
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Returns false and raises nothing when the default equality comparer finds the values
            // equal; returns true after storing the value and notifying.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;

            OnPropertyChanged(propertyName);

            return true;
        }

        #endregion // Методы
    }
}
