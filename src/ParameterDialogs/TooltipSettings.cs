using App.Text.Railings;

namespace ParameterDialogs
{
    /// <summary>
    /// Параметры подсказки
    /// </summary>
    public class TooltipSettings
    {
        /// <summary>
        /// Название.
        /// </summary>
        public readonly string keyText = StringTable.GetString348();

        /// <summary>
        /// Подсказка по умолчанию.
        /// </summary>
        public readonly string defaultTooltip = StringTable.GetString354();

        /// <summary>
        /// Первый индекс.
        /// </summary>
        public int firstIndex;

        /// <summary>
        /// Второй индекс.
        /// </summary>
        public int secondIndex;

        /// <summary>
        /// Третий индекс.
        /// </summary>
        public int thirdIndex;

        /// <summary>
        /// Четвёртый индекс.
        /// </summary>
        public int fourthIndex;

        /// <summary>
        /// Пятый индекс.
        /// </summary>
        public int fifthIndex;

        /// <summary>
        /// Текст
        /// </summary>
        public string text = string.Empty;

        /// <summary>
        /// Масштаб.
        /// </summary>
        public double scale;

        /// <summary>
        /// Выбранная позиция.
        /// </summary>
        public int selectedPosition = -1;

        /// <summary>
        /// Свойство
        /// </summary>
        private string tooltip;

        /// <summary>
        /// Свойство
        /// </summary>
        public string GetTooltip()
        {
            // Возвращаем значение
            return this.tooltip;
        }// GetTooltip()

        /// <summary>
        /// Свойство
        /// </summary>
        internal void SetTooltip(string b)
        {
            // Запоминаем значение
            this.tooltip = b;
        }// SetTooltip()

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public TooltipSettings()
        {
            // Заголовок фрейма
            this.SetTooltip(defaultTooltip);
        }// TooltipSettings()

        /// <summary>
        /// Свойство
        /// </summary>
        public void ClearText()
        {
            // Установка значения
            text = string.Empty;

            // Установка значения
            scale = 0;
        }// ClearText()
    }// public class TooltipSettings
}// namespace ParameterDialogs
