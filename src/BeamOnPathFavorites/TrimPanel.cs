/*
 * Wraps a WPF trim selector control in a one-cell dialog grid and keeps the shared PayloadState in
 * step with it. When the user picks a trim mode for a parameter or a selection mode, the handlers
 * write it into the state, reload the selector's table from the state's object filter, and then
 * raise trimValueChanged or selectionChanged. The events are not raised while RefreshSelection is
 * pushing state into the control. The editor subscribes to both events and copies the state into
 * the selected favorite.
 */
using WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.Trimming;
using System;
using TFlex.Dialogs;
using WELBETOR.RalreRio.Plugins.Beams;

namespace BeamOnPathFavorites
{
    public class TrimPanel
    {
        /// <summary>
        /// True only while RefreshSelection runs. The handlers still update the state then, but
        /// they do not raise their events.
        /// </summary>
        private bool isRefreshing;

        /// <summary>
        /// The same instance the editor holds, so a mode written here is what the editor copies
        /// into the favorite.
        /// </summary>
        private readonly PayloadState payloadState;

        private EventHandler<TrimModeEventArgs> selectionChanged;

        private EventHandler<TrimModeEventArgs> trimValueChanged;

        private GridControl grid;

        private BeamsOnPathTrimSelectorControl selectorControl;

        [System.Runtime.CompilerServices.SpecialName]
        public void AddSelectionChanged(EventHandler<TrimModeEventArgs> handler)
        {
            EventHandler<TrimModeEventArgs> current = selectionChanged;
            EventHandler<TrimModeEventArgs> original;

            do
            {
                original = current;
                EventHandler<TrimModeEventArgs> combined = (EventHandler<TrimModeEventArgs>)Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler<TrimModeEventArgs>>(ref selectionChanged, combined, original);
            }
            while ((object)current != (object)original);
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveSelectionChanged(EventHandler<TrimModeEventArgs> handler)
        {
            EventHandler<TrimModeEventArgs> current = selectionChanged;
            EventHandler<TrimModeEventArgs> original;

            do
            {
                original = current;
                EventHandler<TrimModeEventArgs> combined = (EventHandler<TrimModeEventArgs>)Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler<TrimModeEventArgs>>(ref selectionChanged, combined, original);
            }
            while ((object)current != (object)original);
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void AddTrimValueChanged(EventHandler<TrimModeEventArgs> handler)
        {
            EventHandler<TrimModeEventArgs> current = trimValueChanged;
            EventHandler<TrimModeEventArgs> original;

            do
            {
                original = current;
                EventHandler<TrimModeEventArgs> combined = (EventHandler<TrimModeEventArgs>)Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler<TrimModeEventArgs>>(ref trimValueChanged, combined, original);
            }
            while ((object)current != (object)original);
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveTrimValueChanged(EventHandler<TrimModeEventArgs> handler)
        {
            EventHandler<TrimModeEventArgs> current = trimValueChanged;
            EventHandler<TrimModeEventArgs> original;

            do
            {
                original = current;
                EventHandler<TrimModeEventArgs> combined = (EventHandler<TrimModeEventArgs>)Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler<TrimModeEventArgs>>(ref trimValueChanged, combined, original);
            }
            while ((object)current != (object)original);
        }
        [System.Runtime.CompilerServices.SpecialName]
        public GridControl GetGrid()
        {
            return grid;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private void SetGrid(GridControl value)
        {
            grid = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public BeamsOnPathTrimSelectorControl GetSelectorControl()
        {
            return selectorControl;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private void SetSelectorControl(BeamsOnPathTrimSelectorControl value)
        {
            selectorControl = value;
        }
        /// <summary>
        /// The grid must exist before the selector is placed in its single cell at row 0, column 0.
        /// </summary>
        public TrimPanel(PayloadState state)
        {
            payloadState = state;
            CreateGrid();
            NativeControl control = CreateSelectorControl();
            this.GetGrid().SetControl(0, 0, control);
        }
        private NativeControl CreateSelectorControl()
        {
            SetSelectorControl(new BeamsOnPathTrimSelectorControl());
            this.GetSelectorControl().TrimSelected += OnTrimSelected;
            this.GetSelectorControl().TrimRequested += OnTrimRequested;
            // Each panel gets a new GUID string as the hosted control's name, so two panels never
            // share one.
            return new NativeControl(Guid.NewGuid().ToString(), new WPFWindow(this.GetSelectorControl()));
        }
        private void CreateGrid()
        {
            SetGrid(new GridControl());
            // A 1 by 1 grid, whose only cell holds the selector.
            this.GetGrid().SetDimensions(1, 1);
        }
        private void OnTrimRequested(object sender, TrimModeEventArgs e)
        {
            // The state is updated only when the sender is the individual view model and it has a
            // parameter. For other senders the event is still raised unless a refresh is running.
            BeamsOnPathTrimIndividualViewModel viewModel = sender as BeamsOnPathTrimIndividualViewModel;

            if (viewModel != null && viewModel.GetParameter() != null)
            {
                // Records the mode under the parameter's id, then reloads the table from the
                // object filter so the table shows the new mode.
                payloadState.SetParameterMode(viewModel.GetParameter().GetId(), e.GetMode());
                GetSelectorControl().tableControl.viewModel.LoadFilter(payloadState.GetObjectFilter());
            }

            if (isRefreshing)
            {
                return;
            }

            trimValueChanged?.Invoke(sender, e);
        }
        private void OnTrimSelected(object sender, TrimModeEventArgs e)
        {

            // The selection mode is stored only when the filter has at least one item. With a null
            // filter or an empty item list, the mode is not stored, but the toggle is still set
            // and the event is still raised.
            if (payloadState.GetObjectFilter() != null && payloadState.GetObjectFilter().GetItems() != null && payloadState.GetObjectFilter().GetItems().Count > 0)
            {
                payloadState.SetSelectionMode(e.GetMode());
                this.GetSelectorControl().tableControl.viewModel.LoadFilter(payloadState.GetObjectFilter());
            }

            // The Global mode disables the toggle, and every other mode enables it.
            if (e.GetMode().Equals(SelectionMode.Global))
            {
                this.GetSelectorControl().SetToggleEnabled(false);
            }
            else
            {
                this.GetSelectorControl().SetToggleEnabled(true);
            }

            // Reached after the state and toggle have been updated, so during a refresh only the
            // event is skipped.
            if (isRefreshing)
            {
                return;
            }

            selectionChanged?.Invoke(sender, e);
        }
        public void SetTrimTarget(ObjectFilter filter)
        {
            // Stores the filter in the state first, then shows it in the selector.
            payloadState.SetObjectFilter(filter);
            this.GetSelectorControl().SetSelection(filter);
        }
        public void DisableControl()
        {
            this.GetSelectorControl().IsEnabled = false;
        }
        public void EnableControl()
        {
            this.GetSelectorControl().IsEnabled = true;
        }
        public void ResetSelector()
        {
            this.GetSelectorControl().ClearParameters();
        }
        public void SetSelectedValue(SelectionMode? value)
        {
            this.GetSelectorControl().individualControl.viewModel.Selected = value;
        }
        public void SetSelectorFlag(bool enabled)
        {
            this.GetSelectorControl().SetToggleEnabled(enabled);
        }
        public void RefreshSelection()
        {
            isRefreshing = true;

            // Only one of the two is pushed: a stored global mode takes precedence, and otherwise
            // the object filter is reapplied through SetTrimTarget.
            if (payloadState.HasGlobalMode())
            {
                this.SetSelectedValue(payloadState.GetGlobalMode());
            }
            else
            {
                this.SetTrimTarget(payloadState.GetObjectFilter());
            }

            isRefreshing = false;
        }
    }
}
