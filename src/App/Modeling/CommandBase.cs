using System;
using App.Commands;
using App.Selection;
using TFlex.Model;

namespace App.Modeling
{
    /// <summary>
    /// The base of 013's prompt commands: 042's SelectionCommand (the running plug-in, the document's id, the
    /// container) under the names PromptCommandBase and PointPatternCommand call. A(step)/ActivateControls(step) make
    /// a step's filter set current; a(obj)/B(obj) keep a picked object out of the selection and let it in again
    /// (ReleaseObject likewise); FromObject takes an object's mark off; RegisterControl adds a step's filter by object
    /// type or by name; RestartSelection lets go what was kept out of the selection and marked, TrackObject keeps an
    /// object the command made out of it; the host's key (going down) and pick events reach OnKeyDown and OnCursorEvent; GetCommandName is the
    /// command's name; Services is the container.
    /// </summary>
    internal abstract class CommandBase : SelectionCommand
    {
        protected CommandBase(MainPlugin plugin, Guid documentId, Bootstrap.IResolver services)
            : base(plugin, documentId, services)
        {
        }

        protected Bootstrap.IResolver Services => services;

        public abstract string GetCommandName();

        public override string GetName() => GetCommandName();

        protected void A(int step) => SetCurrentCommand(step);

        protected void ActivateControls(int step) => SetCurrentCommand(step);

        protected void a(ModelObject modelObject) => AddOwnObject(modelObject);

        protected void B(ModelObject modelObject) => RemoveOwnObject(modelObject);

        protected void ReleaseObject(ModelObject modelObject) => RemoveOwnObject(modelObject);

        protected void FromObject(ModelObject modelObject) => UnmarkObject(modelObject);

        protected void RegisterControl(int step, ObjectType objectType, string caption, bool enabled) => AddObjectTypeFilter(step, objectType, caption, enabled);

        protected void RegisterControl(int step, string filterName, string caption, bool enabled) => AddNamedFilter(step, filterName, caption, enabled);

        /// <summary>The stair is placed: what was kept out of the selection and marked for it is let go.</summary>
        protected void RestartSelection()
        {
            ClearOwnObjects();
            ClearMarks();
        }

        /// <summary>An object the command made (a preview's operation): kept out of the selection.</summary>
        protected void TrackObject(ModelObject modelObject) => AddOwnObject(modelObject);

        protected virtual void OnKeyDown(KeyPressedArgs args)
        {
        }

        protected virtual void OnCursorEvent(CursorEvent cursorEvent)
        {
        }

        /// <summary>A catalogue item dropped on the command (the host's drop of a library item).</summary>
        protected virtual void OnObjectDropped(ModelObject target, D.ItemValue value)
        {
        }

        protected override void OnKeyEvent(KeyPressArgs args)
        {
            // The base hands a key on both when it goes down and when it comes up without an object under the
            // cursor: the command acts on its going down.
            if (args.GetKeyArgs().State == TFlex.Command.KeyEventArgs.KeyState.KeyDown)
                OnKeyDown(new KeyPressedArgs(args.GetKeyArgs()));
        }

        protected override void OnObjectPicked(PickEventArgs args) => OnCursorEvent(new CursorEvent(args));
    }
}
