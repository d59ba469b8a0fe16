using System;
using TFlex.Command;
using TFlex.Model;

namespace App.Codes
{
    /// <summary>
    /// The fill command's base: 042's SelectionCommand under the command's names (as 004's ModelCommandBase is):
    /// GetWorkingModel = GetDocument, Select = AddObjectTypeFilter/AddNamedFilter, SetMode = SetCurrentCommand,
    /// IsSelectable = IsObjectSelectable, EditOperation = ProcessOperation; a pick reaches the command as OnCursorMoved,
    /// an operation's result (picked in the model) as OnObjectCommitted; generalResources is its container.
    /// </summary>
    internal abstract class CommandBase2 : App.Commands.SelectionCommand
    {
        protected readonly Bootstrap.IResolver generalResources;

        protected CommandBase2(App.Commands.MainPlugin model, Guid commandId, Bootstrap.IResolver generalResources)
            : base(model, commandId, generalResources)
        {
            this.generalResources = generalResources;
        }

        protected Document GetWorkingModel() => GetDocument();

        protected void Select(int index, ObjectType objectType, string caption, bool enabled) => AddObjectTypeFilter(index, objectType, caption, enabled);

        protected void Select(int index, string filterName, string caption, bool enabled) => AddNamedFilter(index, filterName, caption, enabled);

        protected void SetMode(int index) => SetCurrentCommand(index);

        protected bool IsSelectable(SelectEventArgs e) => IsObjectSelectable(e);

        protected void EditOperation(TFlex.Model.Model3D.Operation operation) => ProcessOperation(operation);

        protected override void OnObjectPicked(App.Selection.PickEventArgs args) => OnCursorMoved(new CursorArgs(args));

        protected virtual void OnCursorMoved(CursorArgs e)
        {
        }

        protected override void OnOperationResult(ModelObject modelObject, D.OperationResult result) =>
            OnObjectCommitted(modelObject, AppServices.GetModel(result, generalResources.Resolve<Profiles.IRecordRepository>()));

        protected virtual void OnObjectCommitted(ModelObject sender, D.CommitArgs f)
        {
        }
    }
}
