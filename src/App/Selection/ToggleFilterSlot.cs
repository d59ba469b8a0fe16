/*
 * Selection filter that wraps one FilterDescriptor and shows it as a toggle button on the command.
 * It accepts an object only while it is visible, active and matched by the descriptor. It is
 * matched to saved states by the descriptor's name rather than by object type, and it saves its
 * state as a label plus an active flag.
 */
using App.Commands;
using TFlex.Command;
using TFlex.Model;

namespace App.Selection
{
    internal class ToggleFilterSlot : SelectionFilter
    {
        private FilterDescriptor _descriptor;
        private SelectionFilterButton _button;

        protected ToggleFilterSlot(FilterDescriptor descriptor)
        {
            _descriptor = descriptor;
        }

        public static SelectionFilter Create(FilterDescriptor descriptor)
        {
            return new ToggleFilterSlot(descriptor);
        }

        public override bool CanAccept(ModelObject modelObject)
        {
            return IsVisible && IsActive && _descriptor.Matches(modelObject);
        }

        public override void Attach(SelectionCommand command)
        {
            // Detach here copies the visible, active and pressed state onto the new button, so the
            // button starts in sync with the filter.
            _button = command.CreateFilterButton(_descriptor.Guid, Title);
            Detach(command);
        }

        /// <summary>
        /// Never matches by object type, so saved button states reach this filter only through
        /// MatchesName.
        /// </summary>
        public override bool IsFor(ObjectType objectType)
        {
            return false;
        }

        public override bool MatchesName(string name)
        {
            // The comparison ignores case and surrounding spaces, e.g. " Holes " matches "holes".
            return name.ToLower().Trim() == _descriptor.Name.ToLower().Trim();
        }

        public override void HandleButtonClick(SelectionFilterButtonClickEventArgs args, SelectionCommand command)
        {
            // A reset click turns the filter off without raising Changed; only a click on this
            // filter's own button toggles it and raises Changed.
            if (args.ButtonType == SelectionFilterButtonType.Reset)
            {
                IsActive = false;
                Detach(command);
                return;
            }

            if (args.Button != _button)
                return;

            IsActive = !IsActive;
            Detach(command);
            RaiseChanged();
        }

        public override void Detach(SelectionCommand command)
        {
            if (_button == null)
                return;

            _button.Visible = IsVisible;
            _button.Checked = IsActive;
            _button.Disabled = IsPressed;
        }

        protected internal override ObjectDescriptor CreateState()
        {
            return new ObjectDescriptor { Label = _descriptor.Name, IsActive = IsActive };
        }

        /// <summary>
        /// Returns this filter's descriptor when it matches, ignoring the visible and active state,
        /// or null otherwise.
        /// </summary>
        public override FilterDescriptor GetDescriptor(ModelObject modelObject)
        {
            FilterDescriptor descriptor = null;

            if (_descriptor.Matches(modelObject))
                descriptor = _descriptor;

            return descriptor;
        }
    }
}
