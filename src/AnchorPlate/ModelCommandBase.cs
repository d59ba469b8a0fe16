using System;
using TFlex.Model;

namespace AnchorPlate
{
    /// <summary>
    /// The anchor-plate command's base: 042's selection command (the running plug-in, the document's id, the container)
    /// under the names this part's command calls: its container (Host), its step (GetState/SetState: the filter set in
    /// use), its selection filters (AddFilter by object type or by name), objects it keeps out of the selection
    /// (ExcludeFromSelection, ClearSelectionState) and the filters' answer (CanSelect).
    /// </summary>
    public abstract class ModelCommandBase : App.Commands.SelectionCommand
    {
        protected ModelCommandBase(App.Commands.MainPlugin host, Guid documentId, Bootstrap.IResolver context)
            : base(host, documentId, context)
        {
        }

        protected Bootstrap.IResolver Host => services;

        protected int GetState() => GetCurrentIndex();

        protected void SetState(int state) => SetCurrentCommand(state);

        protected void AddFilter(int state, ObjectType objectType, string caption, bool enabled) => AddObjectTypeFilter(state, objectType, caption, enabled);

        protected void AddFilter(int state, string filterName, string caption, bool enabled) => AddNamedFilter(state, filterName, caption, enabled);

        protected void ExcludeFromSelection(ModelObject modelObject) => AddOwnObject(modelObject);

        protected void ClearSelectionState() => ClearOwnObjects();

        protected bool CanSelect(TFlex.Command.SelectEventArgs args) => IsObjectSelectable(args);
    }
}
