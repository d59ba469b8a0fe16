using Gui;

namespace ParameterDialogs
{
    /// <summary>
    /// Параметры диапазона
    /// </summary>
    public class RangeSettings
    {
        /// <summary>
        /// Свойство
        /// </summary>
        private int startValue;
        /// <summary>
        /// Свойство
        /// </summary>
        private int endValue;
        /// <summary>
        /// Индекс по умолчанию.
        /// </summary>
        public int defaultIndex = -1;

        /// <summary>
        /// Свойство
        /// </summary>
        public int GetStartValue()
        {
            // Возвращаем значение
            return this.startValue;
        }// GetStartValue()

        /// <summary>
        /// Свойство
        /// </summary>
        public void SetStartValue(int b)
        {
            // Запоминаем значение
            this.startValue = b;
        }// SetStartValue()

        /// <summary>
        /// Свойство
        /// </summary>
        public int GetEndValue()
        {
            // Возвращаем значение
            return this.endValue;
        }// GetEndValue()

        /// <summary>
        /// Свойство
        /// </summary>
        public void SetEndValue(int b)
        {
            // Запоминаем значение
            this.endValue = b;
        }// SetEndValue()

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public RangeSettings()
        {
            // Установка значений по умолчанию
            this.startValue = BendConstants.aEd;
            // Start and end begin equal, so a fresh range holds a single value.
            this.endValue = BendConstants.aEd;
        }// RangeSettings()

        /// <summary>
        /// Сброс значений.
        /// </summary>
        public void Reset()
        {
            // Установка значений по умолчанию
            this.startValue = BendConstants.aEd;
            // Restores the same equal pair as the constructor; defaultIndex is left untouched.
            this.endValue = BendConstants.aEd;
        }// Reset()
    }// public class RangeSettings
}// namespace ParameterDialogs
