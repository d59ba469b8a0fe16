using App.Text.Railings;

namespace ParameterDialogs
{
    /// <summary>
    /// Параметры границ
    /// </summary>
    public class BoundSettings
    {
        /// <summary>
        /// Название.
        /// </summary>
        public readonly string keyLabel = StringTable.GetString348();

        /// <summary>
        /// Описание по умолчанию.
        /// </summary>
        public readonly string defaultDescription = StringTable.GetString353();

        /// <summary>
        /// Нижняя граница.
        /// </summary>
        private int lowerBound;

        /// <summary>
        /// Верхняя граница.
        /// </summary>
        private int upperBound;

        /// <summary>
        /// Значение по умолчанию.
        /// </summary>
        private int defaultValue = -1;

        /// <summary>
        /// Метка
        /// </summary>
        private string label = string.Empty;

        /// <summary>
        /// Свойство
        /// </summary>
        private string description;

        /// <summary>
        /// Свойство
        /// </summary>
        public int GetDefaultValue()
        {
            // Возвращаем значение
            return this.defaultValue;
        }// GetDefaultValue()

        /// <summary>
        /// Свойство
        /// </summary>
        public void SetDefaultValue(int d)
        {
            // Запоминаем значение
            this.defaultValue = d;
        }// SetDefaultValue()

        /// <summary>
        /// Свойство
        /// </summary>
        public int GetLowerBound()
        {
            // Возвращаем значение
            return this.lowerBound;
        }// GetLowerBound()

        /// <summary>
        /// Свойство
        /// </summary>
        public void SetLowerBound(int d)
        {
            // Запоминаем значение
            this.lowerBound = d;
        }// SetLowerBound()

        /// <summary>
        /// Свойство
        /// </summary>
        public int GetUpperBound()
        {
            // Возвращаем значение
            return this.upperBound;
        }// GetUpperBound()

        /// <summary>
        /// Свойство
        /// </summary>
        public void SetUpperBound(int d)
        {
            //Запоминаем значение
            this.upperBound = d;
        }// SetUpperBound()

        /// <summary>
        /// Свойство
        /// </summary>
        public string GetLabel()
        {
            // Возвращаем значение
            return this.label;
        }// GetLabel()

        /// <summary>
        /// Свойство
        /// </summary>
        public void SetLabel(string d)
        {
            // Запоминаем значение
            this.label = d;
        }// SetLabel()

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public BoundSettings()
        {
            // Заголовок фрейма
            this.SetDescription(defaultDescription);
        }// BoundSettings()

        /// <summary>
        /// Свойство
        /// </summary>
        public string GetDescription()
        {
            // Возвращаем значение
            return this.description;
        }// GetDescription()

        /// <summary>
        /// Свойство
        /// </summary>
        internal void SetDescription(string d)
        {
            // Запоминаем значение
            this.description = d;
        }// SetDescription()

        /// <summary>
        /// Свойство
        /// </summary>
        public void ClearLabel()
        {
            // Установка значения
            this.SetLabel(string.Empty);
        }// ClearLabel()
    }// public class BoundSettings
}// namespace ParameterDialogs
