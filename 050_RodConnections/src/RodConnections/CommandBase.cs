using System;
using App.Commands;
using App.Selection;
using TFlex.Model.Model3D;

namespace RodConnections
{
    /// <summary>
    /// The rod-connection commands' base: 042's selection command (the running plug-in, the document's id, the
    /// container) under the names MarkingCommand calls it by: its name (ToolName), a pick (HandleCursor, on 042's
    /// OnObjectPicked), an operation picked for a mark (SelectOperation = ProcessOperation), its step (SwitchState =
    /// SetCurrentCommand) and the release of its marks and own objects (DisposeResources). Written for the build from
    /// its caller, as 004's ModelCommandBase is.
    /// </summary>
    public abstract class CommandBase : SelectionCommand
    {
        protected CommandBase(MainPlugin context, Guid id, c.ServiceContainer services)
            : base(context, id, services.Resolver)
        {
        }

        public abstract string ToolName { get; }

        public override string GetName() => ToolName;

        protected override void OnObjectPicked(PickEventArgs args) => HandleCursor(args);

        protected virtual void HandleCursor(PickEventArgs args)
        {
        }

        protected void SelectOperation(Operation operation) => ProcessOperation(operation);

        protected void SwitchState(int state) => SetCurrentCommand(state);

        protected void DisposeResources()
        {
            ClearMarks();
            ClearOwnObjects();
        }
    }
}
