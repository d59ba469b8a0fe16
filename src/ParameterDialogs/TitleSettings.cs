using App.Text.Railings;

namespace ParameterDialogs
{
    /// <summary>
    /// Параметры заголовка
    /// </summary>
    public class TitleSettings
    {
        /// <summary>
        /// Название
        /// </summary>
        public readonly string keyName = StringTable.GetString348();

        /// <summary>
        /// Фрейм
        /// </summary>
        public readonly string initialTitle = StringTable.GetString349();

        /// <summary>
        /// Номер в списке
        /// </summary>
        public int selectedIndex = -1;

        /// <summary>
        /// Строка с наименованием профиля
        /// </summary>
        public string filter = string.Empty;

        /// <summary>
        /// Свойство
        /// </summary>
        private string title;

        /// <summary>
        /// Свойство
        /// </summary>
        public string GetTitle()
        {
            // Возвращаем значение
            return this.title;
        }// GetTitle()

        /// <summary>
        /// Свойство
        /// </summary>
        internal void SetTitle(string b)
        {
            // Запоминаем значение
            this.title = b;
        }// SetTitle()

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public TitleSettings()
        {
            // Заголовок фрейма
            this.SetTitle(initialTitle);
        }// TitleSettings()

        /// <summary>
        /// Свойство
        /// </summary>
        public void ResetFilter()
        {
            // Очищаем данные
            filter = string.Empty;
        }// ResetFilter()
    };// public class TitleSettings
}// namespace ParameterDialogs
