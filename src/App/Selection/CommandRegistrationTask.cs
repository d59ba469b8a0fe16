/*
 * Each Validate call passes four selection filters to the injected repository's Add, in a fixed
 * order, and returns true. Only the operation pick filter receives the record repository. Reset
 * does nothing, so validating again repeats all four Add calls.
 */
using App.Commands;

namespace App.Selection
{
    using D;

    /// <summary>
    /// Регистрирует фильтры выбора объектов.
    /// </summary>
    internal class CommandRegistrationTask : IValidatable
    {
        private readonly IEntityRepository _command;
        private readonly Profiles.IRecordRepository _data;

        public bool Validate() {

            // The Add calls run in this order, so the filters reach the repository in the same
            // order.
            _command.Add(new EdgeFilter());
            _command.Add(new OperationPickFilter(_data));
            _command.Add(new FragmentFilter());
            _command.Add(new FragmentPickFilter());
            return true;
        }

        public void Reset() { }

        /// <summary>
        /// Инициализирует новый экземпляр класса.
        /// </summary>
        public CommandRegistrationTask(IEntityRepository command, Profiles.IRecordRepository data) {
            _command = command;
            _data = data;
        }
    }
}
