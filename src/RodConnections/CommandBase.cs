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
    /// SetCurrentCommand) and the release of its marks and own objects (DisposeResources); its document, its steps' filters
    /// (AddFilter, InsertMenu, RegisterPrompt: 042's AddNamedFilter/AddObjectTypeFilter) and the OK key (Key.Enter).
    /// Like 004's ModelCommandBase.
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

        /// <summary>The command's document, under the commands' property name.</summary>
        protected TFlex.Model.Document Document => GetDocument();

        /// <summary>A step's pick prompt and filter (its name and caption), under the commands' names (004's AddFilter by name).</summary>
        protected void AddFilter(int state, string filterName, string caption, bool enabled) => AddNamedFilter(state, filterName, caption, enabled);

        protected void AddFilter(int state, TFlex.Model.ObjectType objectType, string caption, bool enabled) => AddObjectTypeFilter(state, objectType, caption, enabled);

        protected void InsertMenu(int state, string filterName, string caption, bool enabled) => AddNamedFilter(state, filterName, caption, enabled);

        protected void InsertMenu(int state, TFlex.Model.ObjectType objectType, string caption, bool enabled) => AddObjectTypeFilter(state, objectType, caption, enabled);

        protected void AddSelectionPrompt(int state, string filterName, string caption, bool enabled) => AddNamedFilter(state, filterName, caption, enabled);

        protected void RegisterPrompt(int state, string filterName, string caption, bool enabled) => AddNamedFilter(state, filterName, caption, enabled);

        /// <summary>The keys the commands answer by name: Enter is the OK key (1014), which applies the connections.</summary>
        protected static class Key
        {
            public const TFlex.Command.KeyCode Enter = (TFlex.Command.KeyCode)1014;
        }

        protected void DisposeResources()
        {
            ClearMarks();
            ClearOwnObjects();
        }
    }
}
