using System;
using App.Commands;
using App.Selection;
using D;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Visual;

namespace RalreRio.Commands.Lcs
{
    /// <summary>
    /// 042's selection command (its filters, marks, state stack and key handling) under the names 038's commands (and
    /// 046's grating placement) call: a filter by object type or by name at a
    /// state (AddFilter, A), the current state (SetState, A), a pick of the current state (HandleStateCommand, and
    /// OnCursorEvent with the picked object as a beam), a key or automenu button (HandleKey, OnKeyPressed(ButtonInput)), marks
    /// (AddMark, A), and an operation picked to take its section from (EditObject, A(Operation)), which reaches
    /// OnCurrentObjectChanged and OnPropertyCommitted with the operation's section (null when it is no beam).
    /// 039's trim commands (CommandBase) call the same members by their names: CommandName, SetFilterMode,
    /// FilterSelection, a pick (OnCursorInput, OnObjectPicked(CursorInput)) and a key (OnButtonPressed, OnCommandEvent).
    /// </summary>
    public abstract class PlacementCommandBase : SelectionCommand
    {
        protected PlacementCommandBase(MainPlugin plugin, Guid documentId, Bootstrap.IResolver services)
            : base(plugin, documentId, services)
        {
        }

        public virtual string Title => CommandName;

        public virtual string CommandName => null;

        public override string GetName() => Title;

        protected void SetFilterMode(int state) => SetCurrentCommand(state);

        protected bool FilterSelection(SelectEventArgs args) => CanSelect(args);

        public Bootstrap.IResolver ServiceContext => services;

        public Bootstrap.IResolver BZe => services;

        public Document d() => GetDocument();

        protected void AddFilter(int state, ObjectType objectType, string caption, bool enabled) => AddObjectTypeFilter(state, objectType, caption, enabled);

        protected void AddFilter(int state, string filterName, string caption, bool enabled) => AddNamedFilter(state, filterName, caption, enabled);

        protected void A(int state, string filterName, string caption, bool enabled) => AddNamedFilter(state, filterName, caption, enabled);

        protected void SetState(int state) => SetCurrentCommand(state);

        protected void A(int state) => SetCurrentCommand(state);

        /// <summary>Whether the object may be picked by the command's filters (042's selection rule).</summary>
        protected bool CanSelect(SelectEventArgs args)
        {
            base.OnSelect(args);
            return args.Result;
        }

        protected void AddMark(ModelObject modelObject, MarkManager.Style style) => MarkObject(modelObject, style);

        protected void A(ModelObject modelObject, MarkManager.Style style) => MarkObject(modelObject, style);

        protected void A(ModelObject modelObject) => UnmarkObject(modelObject);

        // marks under 039's names: an object marked, unmarked, all marks cleared
        protected void a(ModelObject modelObject) => MarkObject(modelObject, MarkManager.Style.Select);

        protected void B(ModelObject modelObject) => UnmarkObject(modelObject);

        protected void G() => ClearMarks();

        /// <summary>Redraws the document's active view.</summary>
        protected void Redraw() => GetDocument()?.ActiveView?.Redraw();

        /// <summary>A pick: the key event is taken as in the command's document (as the host gives it).</summary>
        protected override void OnObjectPicked(PickEventArgs args)
        {
            if (args.GetKeyArgs().Document == null)
                args.GetKeyArgs().Document = GetDocument();
            HandleStateCommand(args);
            var pick = new m.CursorInput(args, services);
            OnCursorEvent(pick);
            OnCursorInput(pick);
            OnObjectPicked(pick);
        }

        protected virtual void OnCursorInput(m.CursorInput args)
        {
        }

        protected virtual void OnObjectPicked(m.CursorInput args)
        {
        }

        protected virtual void HandleStateCommand(PickEventArgs args)
        {
        }

        protected virtual void OnCursorEvent(m.CursorInput args)
        {
        }

        protected override void OnKeyEvent(KeyPressArgs args)
        {
            if (args.GetKeyArgs().Document == null)
                args.GetKeyArgs().Document = GetDocument();
            HandleKey(args);
            var key = new m.ButtonInput(args);
            OnKeyPressed(key);
            OnButtonPressed(key);
            OnCommandEvent(key);
        }

        protected virtual void OnButtonPressed(m.ButtonInput args)
        {
        }

        protected virtual void OnCommandEvent(m.ButtonInput args)
        {
        }

        protected virtual void HandleKey(KeyPressArgs args)
        {
        }

        protected virtual void OnKeyPressed(m.ButtonInput args)
        {
        }

        /// <summary>Takes the section of a picked operation: a beam's section, or null for any other operation.</summary>
        public void EditObject(ModelObject modelObject)
        {
            EditContext context = modelObject is Fragment3D fragment
                ? FeatureFactory.FromOperation(fragment, services.Resolve<Profiles.IRecordRepository>(), null)?.GetDescriptor()
                : null;
            OnCurrentObjectChanged(modelObject, context);
            OnPropertyCommitted(modelObject, context);
        }

        protected void A(Operation operation) => EditObject(operation);

        protected virtual void OnCurrentObjectChanged(ModelObject modelObject, EditContext context)
        {
        }

        protected virtual void OnPropertyCommitted(ModelObject modelObject, EditContext context)
        {
        }
    }
}
