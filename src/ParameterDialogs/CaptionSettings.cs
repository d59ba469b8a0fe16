using App.Text.Railings;

namespace ParameterDialogs
{
    /// <summary>
    /// Параметры подписи
    /// </summary>
    public class CaptionSettings
    {
        /// <summary>
        /// Название.
        /// </summary>
        public readonly string nameLabel = StringTable.GetString348();

        /// <summary>
        /// Подпись по умолчанию.
        /// </summary>
        public readonly string defaultCaption = StringTable.GetString352();

        /// <summary>
        /// Максимальная длина.
        /// </summary>
        public int maxLength = -1;

        /// <summary>
        /// Значение
        /// </summary>
        private string value = string.Empty;
        /// <summary>
        /// Индекс колонки.
        /// </summary>
        public int columnIndex;
        /// <summary>
        /// Индекс строки.
        /// </summary>
        public int rowIndex;
        /// <summary>
        /// Индекс линии.
        /// </summary>
        public int lineIndex;

        /// <summary>
        /// Свойство
        /// </summary>
        private string caption;

        /// <summary>
        /// Свойство
        /// </summary>
        public string GetCaption()
        {
            // Возвращаем значение
            return this.caption;
        }// GetCaption()

        /// <summary>
        /// Свойство
        /// </summary>
        internal void SetCaption(string b)
        {
            // Запоминаем значение
            this.caption = b;
        }// SetCaption()

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public CaptionSettings()
        {
            // Заголовок фрейма
            this.SetCaption(defaultCaption);
        }// CaptionSettings()

        /// <summary>
        /// Свойство
        /// </summary>
        public string GetValue()
        {
            // Возвращаем значение
            return this.value;
        }// GetValue()

        /// <summary>
        /// Свойство
        /// </summary>
        public void SetValue(string b)
        {
            // Запоминаем значение
            this.value = b;
        }// SetValue()

        /// <summary>
        /// Свойство
        /// </summary>
        public void ClearValue()
        {
            // Установка значения
            this.SetValue(string.Empty);
        }// ClearValue()
    };// public class CaptionSettings
}// namespace ParameterDialogs
