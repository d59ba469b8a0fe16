/*
 * Filters selection by one model object type and mirrors the filter's state onto that type's
 * button. CanAccept compares the object's GroupType, or accepts any Operation instance when the
 * type is Operation. A click on the button toggles the active state and pushes it back to the
 * command, and CreateState records the type and state for storage.
 */
using App.Commands;
using System;
using TFlex.Command;

namespace App.Selection
{
    internal class ObjectTypeSelectionFilter : SelectionFilter
    {
        private readonly TFlex.Model.ObjectType InfoType;

        public TFlex.Model.ObjectType Type => InfoType;

        protected ObjectTypeSelectionFilter(TFlex.Model.ObjectType InInfoType)
        {
            InfoType = InInfoType;
        }

        /// <summary>
        /// A filter that is inactive or hidden rejects every object, so a hidden button never lets
        /// objects through.
        /// </summary>
        public override bool CanAccept(TFlex.Model.ModelObject InObject)
        {
            if (!IsActive || !IsVisible)
                return false;
            if (Type == TFlex.Model.ObjectType.Operation)
                return InObject is TFlex.Model.Model3D.Operation;

            return InObject.GroupType == InfoType;
        }

        /// <summary>
        /// Attaching does the same work as refreshing the button, so the command shows its
        /// visibility, pressed state and tooltip at once.
        /// </summary>
        public override void Attach(SelectionCommand IODoc)
        {
            Detach(IODoc);
        }

        public override bool IsFor(TFlex.Model.ObjectType InType)
        {
            return InType == InfoType;
        }

        public override bool MatchesName(string Word)
        {
            return Word.ToLower().Trim() == Enum.GetName(typeof(TFlex.Model.ObjectType), InfoType).ToLower().Trim();
        }

        /// <summary>
        /// An aborted command deactivates the filter and refreshes its button without raising
        /// StateChanged. A click on another type's button, or on a hidden filter, is ignored. A
        /// matching click toggles IsActive, refreshes the button and raises StateChanged.
        /// </summary>
        public override void HandleButtonClick(SelectionFilterButtonClickEventArgs e, SelectionCommand io)
        {
            if (e.ButtonType == SelectionFilterButtonType.CommandAborted)
            {
                IsActive = false;
                Detach(io);
                return;
            }
            if (!IsVisible || e.ObjectType != InfoType)
                return;
            IsActive = !IsActive;
            Detach(io);
            RaiseChanged();
        }

        public override void Detach(SelectionCommand IODoc)
        {
            IODoc.ShowSelectionFilterButton(InfoType, IsVisible);
            IODoc.SetSelectionFilterButtonState(InfoType, IsActive, IsPressed);
            IODoc.SetSelectionFilterButtonToolTip(InfoType, Title);
        }

        public static SelectionFilter GetFilter(TFlex.Model.ObjectType InfoType)
        {
            return new ObjectTypeSelectionFilter(InfoType);
        }

        protected internal override ObjectDescriptor CreateState()
        {
            return new ObjectDescriptor()
            {
                ObjectType = InfoType,
                IsActive = IsActive
            };
        }

        public override FilterDescriptor GetDescriptor(TFlex.Model.ModelObject InObject)
        {
            return null;
        }
    }
}
