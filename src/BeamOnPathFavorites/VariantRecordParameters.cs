/*
 * A tool command that only passes the plugin, document and command state to its base constructor
 * and then calls SetPersistent(true); it adds no other behavior.
 */
namespace BeamOnPathFavorites
{
    /// <summary>
    /// Устанавливает параметры записи варианта.
    /// </summary>
    public class VariantRecordParameters : App.Commands.ToolCommand
    {
        #region Конструктор

        /// <summary>
        /// Конструктор.
        /// </summary>
        public VariantRecordParameters(App.Commands.MainPlugin obj, TFlex.Model.Document doc, TFlex.Command.CommandState state)
            : base(obj, doc, state)
        {
            this.SetPersistent(true);
        }
        #endregion
    }
}
