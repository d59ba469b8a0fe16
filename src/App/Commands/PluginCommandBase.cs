using TFlex;
using TFlex.Command;

namespace App.Commands
{
    /// <summary>
    /// Определяет базовый класс команды плагина.
    /// </summary>
    public abstract class PluginCommandBase : PluginCommand
    {
        /// <summary>
        /// Получает режим работы с командами.
        /// В качестве режима необходимо передать флаг <see cref="CommandBehavior.TransactionReady"/>.
        /// </summary>
        public override CommandBehavior SupportedBehavior {
            get {
                // Every command that derives from this class reports the same behaviour.
                return
                    CommandBehavior.TransactionReady;
            }
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="PluginCommandBase"/> указанным плагином, который является владельцем команды.
        /// </summary>
        /// <param name="owner">Плагин, который является владельцем команды.</param>
        protected PluginCommandBase(MainPlugin owner) : base(owner) {

        }

        /// <summary>
        /// Данный метод вызывается при запуске команды.
        /// Передает команду плагину-владельцу для сохранения состояния.
        /// </summary>
        /// <param name="e">Содержит в себе все необходимые данные для вызова этого метода.</param>
        public override void OnInitialize(InitializeEventArgs e) {
            ((MainPlugin)base.Owner).PushState(this);
            // The owner's state is saved before the base class starts the command, so OnExit can
            // restore it.
            base.OnInitialize(e);
        }

        /// <summary>
        /// Данный метод вызывается при завершении работы команды.
        /// Восстанавливает состояние плагина-владельца и снимает выделение в активном документе.
        /// </summary>
        /// <param name="e">Содержит в себе все необходимые данные для вызова этого метода.</param>
        public override void OnExit(TFlex.Command.ExitEventArgs e) {
            ((MainPlugin)base.Owner).PopState();
            // Clearing the selection requires an open document; with none, only the state is
            // restored.
            if (Application.ActiveDocument != null) {
                Application.ActiveDocument.Selection.DeselectAll();
            }
            base.OnExit(e);
        }
    }
}
