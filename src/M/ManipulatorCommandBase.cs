using System;
using App.Commands;
using App.Selection;
using TFlex.Model;

namespace M
{
    /// <summary>
    /// The railing commands' base: 042's SelectionCommand (the running plug-in, the document's id, the container), built
    /// with 006's container view (c.ApplicationContext) and called under the names the three railing commands use: the
    /// title (GetTitle = GetName), a pick (OnCursorEvent / OnObjectSelected, with the host's key event under the cursor),
    /// a picked beam or plane operation's fragment (OnPointInput / OnObjectPlaced / OnObjectAccepted), a key
    /// (OnKeyEvent / OnKeyPressed), the step (A/ApplyState(int) = SetCurrentCommand), the filters of a step (A/AddFilter/
    /// RegisterFilter(step, type or name, caption, enabled)) and an operation handed to the selection (A/EditOperation/
    /// PickJoint(operation) = ProcessOperation). Each command overrides one
    /// name of each pair; the others stay empty.
    /// </summary>
    public abstract class ManipulatorCommandBase : SelectionCommand
    {
        protected ManipulatorCommandBase(MainPlugin host, Guid documentId, c.ApplicationContext context) : base(host, documentId, context.Resolver)
        {
            CommandContext = host;
            AppContext = context;
        }

        /// <summary>The running plug-in the command was started by.</summary>
        protected MainPlugin CommandContext { get; }

        /// <summary>The container view the command was built with.</summary>
        protected c.ApplicationContext AppContext { get; }

        public abstract string GetTitle();

        public override string GetName() => GetTitle();

        protected virtual void OnCursorEvent(CursorEvent cursorEvent)
        {
        }

        protected virtual void OnObjectSelected(CursorEvent cursorEvent)
        {
        }

        protected virtual void OnPointInput(ModelObject selectedObject, D.JointData joint)
        {
        }

        protected virtual void OnObjectPlaced(ModelObject selectedObject, D.JointData joint)
        {
        }

        protected virtual void OnObjectAccepted(ModelObject selectedObject, D.JointData joint)
        {
        }

        protected virtual void OnKeyEvent(KeyEvent keyEvent)
        {
        }

        protected virtual void OnKeyPressed(KeyEvent keyEvent)
        {
        }

        protected override void OnObjectPicked(PickEventArgs args)
        {
            CursorEvent cursorEvent = new CursorEvent(args);
            OnCursorEvent(cursorEvent);
            OnObjectSelected(cursorEvent);
        }

        protected override void OnKeyEvent(KeyPressArgs args)
        {
            KeyEvent keyEvent = new KeyEvent(args);
            OnKeyEvent(keyEvent);
            OnKeyPressed(keyEvent);
        }

        protected override void OnOperationResult(ModelObject modelObject, D.OperationResult result)
        {
            D.JointData joint = result as D.JointData ?? new D.JointData(result.Fragment);
            OnPointInput(modelObject, joint);
            OnObjectPlaced(modelObject, joint);
            OnObjectAccepted(modelObject, joint);
        }

        /// <summary>Sets the command's step (its filter set).</summary>
        protected void A(int state) => SetCurrentCommand(state);

        protected void A(int state, ObjectType objectType, string caption, bool enabled) => AddObjectTypeFilter(state, objectType, caption, enabled);

        protected void A(int state, string filterName, string caption, bool enabled) => AddNamedFilter(state, filterName, caption, enabled);

        /// <summary>A picked operation: its beam or plane fragment comes back through OnOperationResult.</summary>
        protected void A(TFlex.Model.Model3D.Operation operation) => ProcessOperation(operation);

        protected void EditOperation(TFlex.Model.Model3D.Operation operation) => ProcessOperation(operation);

        protected void PickJoint(TFlex.Model.Model3D.Operation operation) => ProcessOperation(operation);

        protected void ApplyState(int state) => SetCurrentCommand(state);

        /// <summary>The edit command's name of the same (the step's filters put in force as its state changes).</summary>
        protected void UpdateFilters(int state) => SetCurrentCommand(state);

        protected void AddFilter(int state, ObjectType objectType, string caption, bool enabled) => AddObjectTypeFilter(state, objectType, caption, enabled);

        protected void AddFilter(int state, string filterName, string caption, bool enabled) => AddNamedFilter(state, filterName, caption, enabled);

        protected void RegisterFilter(int state, ObjectType objectType, string caption, bool enabled) => AddObjectTypeFilter(state, objectType, caption, enabled);

        protected void RegisterFilter(int state, string filterName, string caption, bool enabled) => AddNamedFilter(state, filterName, caption, enabled);
    }
}
