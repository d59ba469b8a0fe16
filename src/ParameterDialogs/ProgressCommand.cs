using M;
using CommandContext = App.Commands.MainPlugin;
using Mi = App.Commands.ToolCommand;
using TFlex.Command;
using TFlex.Model;

namespace ParameterDialogs
{
    /// <summary>
    /// Команда редактирования.
    /// </summary>
    public class ProgressCommand : Mi
    {
        /// <summary>
        /// Конструктор класса
        /// </summary>
        public ProgressCommand(CommandContext editingJob, Document doc, CommandState state): base(editingJob, doc, state)
        {
            // Установка флага
            base.SetPersistent(true);
        }// ProgressCommand()

        /// <summary>
        /// Выход из команды
        /// </summary>
        public override void OnExit(ExitEventArgs exitEvent)
        {
            // Разблокировка индикатора прогресса в строке состояния перед выходом.
            TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
            // The progress bar is released first, so it is unlocked even if the base exit throws.
            base.OnExit(exitEvent);
        }// OnExit()

        /// <summary>
        /// Обработка поддерживаемых режимов
        /// </summary>
        public override CommandBehavior SupportedBehavior => CommandBehavior.EditObjectsBefore | CommandBehavior.Synchronized | CommandBehavior.DesignateObjectAtStart;
    }// public class ProgressCommand 
}// namespace ParameterDialogs
