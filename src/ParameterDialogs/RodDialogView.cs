using TFlex.Command;

using TFlex.Model;

namespace ParameterDialogs
{
    /// <summary>
    /// Диалог создания (редактирования) соединения стержней
    /// </summary>
    public class RodDialogView : App.Commands.ToolCommand
    {
        #region Конструктор
        /// <summary>
        /// Конструктор. Формирование настроек диалога
        /// </summary>
        /// <param name="builder">Строитель диалога</param>
        /// <param name="document">ТФлекс-документ</param>
        /// <param name="commandState">Состояние команды</param>
        public RodDialogView(App.Commands.MainPlugin builder, Document document, CommandState commandState)
        :base(builder, document, commandState)
        {
        }
        #endregion
    }
}
