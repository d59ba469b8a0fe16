using System;
using App.Commands;
using App.Selection;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Visual;
using IStairFavorite = global::Stairs.Catalog.Dimension;

namespace M
{
    /// <summary>
    /// The base of 009's stair commands: 042's SelectionCommand under the names they call.
    /// A(index) switches the filter group (SetCurrentCommand); A(index, type|filter, caption, enabled) adds a filter;
    /// A(object, style) marks an object and A(object) removes its mark; a/B add and remove an own object; F/G clear the
    /// marks and the own objects; A(operation) takes a picked beam's profile (ProcessOperation), which reaches the
    /// command as OnParameterApplied with the catalogue profile of the picked fragment. Keys and picks reach the
    /// subclasses under both names they override (OnKeyDown/HandleKeyDown, OnCursorEvent/OnObjectSelected); the title is
    /// GetTitle or CommandName. BUe is the running plug-in, ServiceLocator the services the command was built with.
    /// </summary>
    internal abstract class CommandBase : SelectionCommand
    {
        protected CommandBase(MainPlugin context, Guid documentId, c.ServiceLocator serviceLocator)
            : base(context, documentId, serviceLocator)
        {
            ServiceLocator = serviceLocator;
        }

        protected MainPlugin BUe => registry;

        protected c.ServiceLocator ServiceLocator { get; }

        public sealed override string GetName() => GetTitle();

        public virtual string GetTitle() => CommandName;

        public virtual string CommandName => GetType().Name;

        protected void A(int index) => SetCurrentCommand(index);

        protected void A(int index, ObjectType objectType, string caption, bool enabled) => AddObjectTypeFilter(index, objectType, caption, enabled);

        protected void A(int index, string filterName, string caption, bool enabled) => AddNamedFilter(index, filterName, caption, enabled);

        protected void A(ModelObject modelObject) => UnmarkObject(modelObject);

        protected void A(ModelObject modelObject, MarkManager.Style style) => MarkObject(modelObject, style);

        protected void a(ModelObject modelObject) => AddOwnObject(modelObject);

        protected void B(ModelObject modelObject) => RemoveOwnObject(modelObject);

        protected void F() => ClearMarks();

        protected void G() => ClearOwnObjects();

        protected void A(Operation operation) => ProcessOperation(operation);

        protected override void OnKeyEvent(KeyPressArgs args)
        {
            var key = args.GetKeyArgs();
            OnKeyDown(key);
            HandleKeyDown(key);
        }

        protected virtual void OnKeyDown(TFlex.Command.KeyEventArgs args)
        {
        }

        protected virtual void HandleKeyDown(TFlex.Command.KeyEventArgs args)
        {
        }

        protected override void OnObjectPicked(PickEventArgs args)
        {
            var pick = new CursorCommandArgs(args);
            OnCursorEvent(pick);
            OnObjectSelected(pick);
        }

        protected virtual void OnCursorEvent(CursorCommandArgs args)
        {
        }

        protected virtual void OnObjectSelected(CursorCommandArgs args)
        {
        }

        protected override void OnOperationResult(ModelObject modelObject, D.OperationResult result)
        {
            IStairFavorite profile = StairFavorites.GetProfile(ServiceLocator, result);
            if (profile != null)
            {
                OnParameterApplied(modelObject, profile);
            }
        }

        protected virtual void OnParameterApplied(ModelObject modelObject, IStairFavorite favorite)
        {
        }
    }
}
