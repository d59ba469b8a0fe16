using App.Text.Railings;
using Gui;

namespace ParameterDialogs
{
    /// <summary>
    /// Параметры группы
    /// </summary>
    public class GroupSettings
    {
        /// <summary>
        /// Название.
        /// </summary>
        private string name = StringTable.GetString348();
        /// <summary>
        /// Заголовок.
        /// </summary>
        private string title = StringTable.GetString350();
        /// <summary>
        /// Подсказка.
        /// </summary>
        private string hint = StringTable.GetString351();
        /// <summary>
        /// Текущая группа.
        /// </summary>
        private string group;
        /// <summary>
        /// Режим
        /// </summary>
        public BendConstants.DimensionSettings mode = BendConstants.DimensionSettings.rtLayoutRade;
        /// <summary>
        /// Количество колонок
        /// </summary>
        public int columnCount = 1;
        /// <summary>
        /// Комментарий
        /// </summary>
        public string comment = string.Empty;
        /// <summary>
        /// Интервал
        /// </summary>
        public int spacing = 1;
        /// <summary>
        /// Смещение
        /// </summary>
        public int offset = -1;
        /// <summary>
        /// Основной индекс
        /// </summary>
        public int primaryIndex;
        /// <summary>
        /// Дополнительный индекс
        /// </summary>
        public int secondaryIndex;
        /// <summary>
        /// Привязка
        /// </summary>
        public int anchor = -1;
        /// <summary>
        /// Свойство
        /// </summary>
        public string GetName()
        {
            // Возвращаем значение
            return this.name;
        }// GetName()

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
        public string GetHint()
        {
            // Возвращаем значение
            return this.hint;
        }// GetHint()

        /// <summary>
        /// Свойство
        /// </summary>
        public string GetGroup()
        {
            // Возвращаем значение
            return this.group;
        }// GetGroup()

        /// <summary>
        /// Свойство
        /// </summary>
        internal void SetGroup(string c)
        {
            // Запоминаем значение
            this.group = c;
        }// SetGroup()

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public GroupSettings()
        {
            // A new instance starts with the title string as its group, the same state as
            // ApplyGroupSource(false).
            this.SetGroup(this.GetTitle());
        }// GroupSettings()

        /// <summary>
        /// Свойство
        /// </summary>
        public void ClearComment()
        {
            // Установка значения
            comment = string.Empty;
        }// ClearComment()

        /// <summary>
        /// Switches the current group between the two fixed strings; name, mode and the index
        /// fields are not touched.
        /// </summary>
        public void ApplyGroupSource(bool c) 
        {
            // true picks the hint string and false the title string; no other value can be stored
            // through this method.
            SetGroup(c ? GetHint() : GetTitle());
        }
    }// public class GroupSettings
}// namespace ParameterDialogs
