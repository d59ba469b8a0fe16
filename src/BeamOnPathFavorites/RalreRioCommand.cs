using System;
using App.Commands;
using App.Selection;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D.Visual;

namespace BeamOnPathFavorites
{
    /// <summary>
    /// 042's SelectionCommand under the names the beams-on-path command calls (as
    /// 036's Object3dCommandBase): Name is the command's name, Document its document, ParamStorageId the id it was started
    /// with, AddNamedState a selection filter of a step (by object type or by filter name), GoToNamedState the step whose
    /// filters are on, AddModelObject/DeleteModelObject an object of the command's own that is not to be picked, AddMark a
    /// mark on an object. A key the user presses comes to OnCallBack, a pick to OnCursor.
    /// </summary>
    public abstract class RalreRioCommand : SelectionCommand
    {
        protected RalreRioCommand(MainPlugin plugin, Guid id, Bootstrap.IResolver services) : base(plugin, id, services)
        {
            ParamStorageId = id;
        }

        public abstract string Name { get; }

        public override string GetName() => Name;

        protected Guid ParamStorageId { get; }

        protected Document Document => GetDocument();

        protected void AddNamedState(int step, ObjectType type, string caption, bool enabled) => AddObjectTypeFilter(step, type, caption, enabled);

        protected void AddNamedState(int step, string filterName, string caption, bool enabled) => AddNamedFilter(step, filterName, caption, enabled);

        protected void GoToNamedState(int step) => SetCurrentCommand(step);

        protected void AddModelObject(ModelObject modelObject) => AddOwnObject(modelObject);

        protected void DeleteModelObject(ModelObject modelObject) => RemoveOwnObject(modelObject);

        protected void AddMark(ModelObject modelObject, MarkManager.Style style) => MarkObject(modelObject, style);

        /// <summary>The properties panel is handed to the host anew (it shows its objects again).</summary>
        protected void RefreshPropertiesWindow() => PropertiesWindow = PropertiesWindow;

        protected virtual void OnCallBack(CallbackEventArgsBase e)
        {
        }

        protected virtual void OnCursor(CommandCursorEventArgs e)
        {
        }

        /// <summary>A picked object whose section is known (nothing of 042's reports one yet).</summary>
        protected virtual void OnSelectedObjectChanged(ModelObject changedObject, ItemData item)
        {
        }

        protected override void OnKeyEvent(KeyPressArgs args) => OnCallBack(new CallbackEventArgsBase(args.GetKeyCode(), args.GetKeyArgs()));

        protected override void OnObjectPicked(PickEventArgs args) => OnCursor(new CommandCursorEventArgs(args.GetKeyArgs()));
    }
}
