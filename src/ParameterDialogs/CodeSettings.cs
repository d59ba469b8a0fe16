using App.Text.Railings;

namespace ParameterDialogs
{
    /// <summary>
    /// Параметры кода
    /// </summary>
    public class CodeSettings
    {
        /// <summary>
        /// Название
        /// </summary>
        public readonly string keyLabel = StringTable.GetString348();

        /// <summary>
        /// Название
        /// </summary>
        public readonly string defaultCode = StringTable.GetString355();

        /// <summary>
        /// Номер в списке
        /// </summary>
        public int codeIndex = -1;

        /// <summary>
        /// Длина кода
        /// </summary>
        public int codeLength;

        /// <summary>
        /// Свойство
        /// </summary>
        private string codeText;

        /// <summary>
        /// Свойство
        /// </summary>
        public string GetCodeText()
        {
            // Возвращаем значение
            return this.codeText;
        }// GetCodeText()

        /// <summary>
        /// Свойство
        /// </summary>
        internal void SetCodeText(string a)
        {
            // Запоминаем значение
            this.codeText = a;
        }// SetCodeText()

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public CodeSettings()
        {
            // Заголовок фрейма
            this.SetCodeText(defaultCode);
        }// CodeSettings()
    }// public class CodeSettings
}// namespace ParameterDialogs
