/*
 * Builds one dialog page from three child editors (an angle parameter, a settings dialog and a
 * fragment panel), stacks them in one grid inside a ControlsWindowForm, and re-exposes their
 * events as thirteen events of its own. The constructor stores the document context and model
 * source and then builds and wires every child at once, so both arguments must be usable before
 * construction. Child events reach subscribers through the private Raise and On methods. Angle and
 * mode edits are first written back into the document's angle settings. Reload pushes settings
 * into the children while their update flags are set, Save runs one step on each of two children,
 * and each Notify method forwards one value to one child editor.
 */
using System;
using System.Threading;
using TFlex.Dialogs;

namespace ParameterDialogs
{
    public class ParameterGridPanel
    {
        /// <summary>The events under the names the railing page subscribes by (their Add/Remove accessors).</summary>
        public event EventHandler Changed { add => AddChanged(value); remove => RemoveChanged(value); }
        /// <summary>
        /// Refreshed and each event below have exactly one child source. See Initialize for the
        /// wiring and the Raise methods for the mapping.
        /// </summary>
        public event EventHandler Refreshed { add => AddRefreshed(value); remove => RemoveRefreshed(value); }
        public event EventHandler SelectionChanged { add => AddSelectionChanged(value); remove => RemoveSelectionChanged(value); }
        public event EventHandler Validated { add => AddValidated(value); remove => RemoveValidated(value); }
        public event EventHandler Activated { add => AddActivated(value); remove => RemoveActivated(value); }
        public event EventHandler Deactivated { add => AddDeactivated(value); remove => RemoveDeactivated(value); }
        public event EventHandler Updated { add => AddUpdated(value); remove => RemoveUpdated(value); }
        public event EventHandler Reset { add => AddReset(value); remove => RemoveReset(value); }
        public event EventHandler Edited { add => AddEdited(value); remove => RemoveEdited(value); }
        public event EventHandler Cleared { add => AddCleared(value); remove => RemoveCleared(value); }
        public event EventHandler Committed { add => AddCommitted(value); remove => RemoveCommitted(value); }
        public event EventHandler Cancelled { add => AddCancelled(value); remove => RemoveCancelled(value); }
        public event EventHandler Closed { add => AddClosed(value); remove => RemoveClosed(value); }

        /// <summary>
        /// Created in Initialize with the grid added to its Controls. Setting DialogWindow later
        /// does not move the grid into the new window.
        /// </summary>
        private ControlsWindowForm dialogWindow;
        private GridControl grid;
        /// <summary>
        /// Written by SetUpdating and by the IsUpdating setter. Nothing in this class reads it
        /// except the getter.
        /// </summary>
        private bool isUpdating;
        /// <summary>
        /// The three child editors are built once in Initialize and are never replaced. Reload,
        /// Save, SetListState and the Notify methods all reach through these fields.
        /// </summary>
        private SettingsDialog settingsDialog;
        private App.Fragments.ParameterGridPanel fragmentPanel;
        private App.Naming.AngleParameter angleParameter;
        /// <summary>
        /// Read again on every angle change, mode change and Reload rather than cached per call.
        /// Replacing it through DocumentContext redirects those writes, but the settings dialog
        /// keeps the context it got at construction.
        /// </summary>
        private FragmentBuilder documentContext;
        /// <summary>
        /// Passed to the fragment panel only once, in Initialize. A later ModelSource assignment
        /// does not reach that panel.
        /// </summary>
        private App.Fragments.ConnectorFragmentBuilder modelSource;
        private readonly c.ApplicationContext documentServices;
        /// <summary>
        /// Backing delegates for the events above. Each is null while it has no subscribers, and
        /// the Add and Remove methods change it only through a compare-and-swap loop.
        /// </summary>
        private EventHandler changed;
        private EventHandler refreshed;
        private EventHandler selectionChanged;
        private EventHandler validated;
        private EventHandler activated;
        private EventHandler deactivated;
        private EventHandler updated;
        private EventHandler reset;
        private EventHandler edited;
        private EventHandler cleared;
        private EventHandler committed;
        private EventHandler cancelled;
        private EventHandler closed;

        public ControlsWindowForm DialogWindow
        {
            get
            {
                return dialogWindow;
            }
            set
            {
                dialogWindow = value;
            }
        }

        public FragmentBuilder DocumentContext
        {
            get
            {
                return documentContext;
            }
            set
            {
                documentContext = value;
            }
        }

        public App.Fragments.ConnectorFragmentBuilder ModelSource
        {
            get
            {
                return modelSource;
            }
            set
            {
                modelSource = value;
            }
        }

        /// <summary>
        /// The setter changes only this flag. Unlike SetUpdating, it leaves the children's
        /// suppress, lock and suspend flags as they were.
        /// </summary>
        public bool IsUpdating
        {
            get
            {
                return isUpdating;
            }
            set
            {
                isUpdating = value;
            }
        }

        /// <summary>
        /// Replacing the grid does not remove the old one from DialogWindow.Controls or add the new
        /// one.
        /// </summary>
        public GridControl Grid
        {
            get
            {
                return grid;
            }
            set
            {
                grid = value;
            }
        }

        /// <summary>
        /// Adds a handler without a lock. The loop combines the handler into a snapshot of the
        /// field and stores the result only if the field still equals that snapshot, and retries
        /// otherwise.
        /// </summary>
        public void AddChanged(EventHandler value)
        {
            // Example: for the first subscriber the field is null, and Combine(null, h) yields h.
            // CompareExchange stores h and returns null, which equals the snapshot, so the loop
            // ends after one pass.
            EventHandler eventHandler = changed;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Combine(eventHandler2, value);
                // CompareExchange returns the field's value before the call. If another thread
                // changed the field meanwhile, that newer value becomes the next snapshot, so
                // neither subscription is lost.
                eventHandler = Interlocked.CompareExchange(ref changed, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Mirror of AddChanged using Remove. Removing a handler that is not in the list leaves the
        /// delegate unchanged and exits after one pass. Removing the last handler sets the field
        /// back to null.
        /// </summary>
        public void RemoveChanged(EventHandler value)
        {
            EventHandler eventHandler = changed;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Remove(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref changed, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Same lock-free subscription as AddChanged, here for Refreshed.
        /// </summary>
        public void AddRefreshed(EventHandler value)
        {
            EventHandler eventHandler = refreshed;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Combine(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref refreshed, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Same lock-free removal as RemoveChanged, for Refreshed.
        /// </summary>
        public void RemoveRefreshed(EventHandler value)
        {
            EventHandler eventHandler = refreshed;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Remove(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref refreshed, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free subscription for SelectionChanged, which the settings dialog's first commit
        /// feeds.
        /// </summary>
        public void AddSelectionChanged(EventHandler value)
        {
            EventHandler eventHandler = selectionChanged;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Combine(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref selectionChanged, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free removal for SelectionChanged.
        /// </summary>
        public void RemoveSelectionChanged(EventHandler value)
        {
            EventHandler eventHandler = selectionChanged;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Remove(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref selectionChanged, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free subscription for Validated, fed by the settings dialog's second commit.
        /// </summary>
        public void AddValidated(EventHandler value)
        {
            EventHandler eventHandler = validated;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Combine(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref validated, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free removal for Validated.
        /// </summary>
        public void RemoveValidated(EventHandler value)
        {
            EventHandler eventHandler = validated;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Remove(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref validated, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free subscription for Activated, fed by the settings dialog's third commit.
        /// </summary>
        public void AddActivated(EventHandler value)
        {
            EventHandler eventHandler = activated;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Combine(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref activated, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free removal for Activated.
        /// </summary>
        public void RemoveActivated(EventHandler value)
        {
            EventHandler eventHandler = activated;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Remove(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref activated, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free subscription for Deactivated, fed by the settings dialog's flag change.
        /// </summary>
        public void AddDeactivated(EventHandler value)
        {
            EventHandler eventHandler = deactivated;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Combine(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref deactivated, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free removal for Deactivated.
        /// </summary>
        public void RemoveDeactivated(EventHandler value)
        {
            EventHandler eventHandler = deactivated;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Remove(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref deactivated, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free subscription for Updated, fed by the fragment panel's Applied event.
        /// </summary>
        public void AddUpdated(EventHandler value)
        {
            EventHandler eventHandler = updated;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Combine(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref updated, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free removal for Updated.
        /// </summary>
        public void RemoveUpdated(EventHandler value)
        {
            EventHandler eventHandler = updated;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Remove(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref updated, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free subscription for Reset, fed by the fragment panel's Reset event.
        /// </summary>
        public void AddReset(EventHandler value)
        {
            EventHandler eventHandler = reset;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Combine(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref reset, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free removal for Reset.
        /// </summary>
        public void RemoveReset(EventHandler value)
        {
            EventHandler eventHandler = reset;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Remove(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref reset, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free subscription for Edited, fed by the fragment panel's Refreshed event.
        /// </summary>
        public void AddEdited(EventHandler value)
        {
            EventHandler eventHandler = edited;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Combine(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref edited, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free removal for Edited.
        /// </summary>
        public void RemoveEdited(EventHandler value)
        {
            EventHandler eventHandler = edited;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Remove(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref edited, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free subscription for Cleared, fed by the fragment panel's Committed event.
        /// </summary>
        public void AddCleared(EventHandler value)
        {
            EventHandler eventHandler = cleared;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Combine(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref cleared, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free removal for Cleared.
        /// </summary>
        public void RemoveCleared(EventHandler value)
        {
            EventHandler eventHandler = cleared;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Remove(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref cleared, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free subscription for Committed, fed by the fragment panel's Validated event, not
        /// by its Committed.
        /// </summary>
        public void AddCommitted(EventHandler value)
        {
            EventHandler eventHandler = committed;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Combine(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref committed, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free removal for Committed.
        /// </summary>
        public void RemoveCommitted(EventHandler value)
        {
            EventHandler eventHandler = committed;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Remove(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref committed, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free subscription for Cancelled, fed by the fragment panel's Closed event.
        /// </summary>
        public void AddCancelled(EventHandler value)
        {
            EventHandler eventHandler = cancelled;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Combine(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref cancelled, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free removal for Cancelled.
        /// </summary>
        public void RemoveCancelled(EventHandler value)
        {
            EventHandler eventHandler = cancelled;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Remove(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref cancelled, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free subscription for Closed, fed by the settings dialog's Committed event.
        /// </summary>
        public void AddClosed(EventHandler value)
        {
            EventHandler eventHandler = closed;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Combine(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref closed, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free removal for Closed.
        /// </summary>
        public void RemoveClosed(EventHandler value)
        {
            EventHandler eventHandler = closed;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)MulticastDelegate.Remove(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref closed, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Both fields are assigned before Initialize because Initialize reads documentContext's
        /// settings and hands modelSource to the fragment panel. A null documentContext throws
        /// there when GetSettings is called.
        /// </summary>
        public ParameterGridPanel(FragmentBuilder documentContext, App.Fragments.ConnectorFragmentBuilder modelSource)
        {
            this.documentContext = documentContext;
            this.modelSource = modelSource;

            Initialize();
        }

        /// <summary>
        /// Builds the window, then each child with its handlers attached, then the grid. Handlers
        /// are attached during construction, so a child event that fires before anyone subscribes
        /// reaches a Raise method and is dropped by its null check.
        /// </summary>
        private void Initialize()
        {
            dialogWindow = new ControlsWindowForm
            {
                Caption = Localization.Resources2.GetString488()
            };

            // Only mode and angle come from the settings here. Direction and the three Modified
            // flags reach the angle editor only when Reload calls SetValues.
            angleParameter = new App.Naming.AngleParameter(documentContext.GetSettings().GetAngleSettings().Mode, documentContext.GetSettings().GetAngleSettings().GetAngle(), Localization.Resources2.GetString436());
            angleParameter.AddModeChanged(OnModeChanged);
            angleParameter.AddRefreshRequested(RaiseRefreshed);
            // AngleChanged is joined with +=, unlike the other subscriptions, which use Add
            // methods. The handler writes the new angle into the settings before raising Changed.
            angleParameter.AngleChanged += OnAngleChanged;

            settingsDialog = new SettingsDialog(documentContext);
            settingsDialog.AddChanged(OnSettingsChanged);
            settingsDialog.AddFirstCommitted(RaiseSelectionChanged);
            settingsDialog.AddSecondCommitted(RaiseValidated);
            settingsDialog.AddThirdCommitted(RaiseActivated);
            settingsDialog.AddFlagChanged(RaiseDeactivated);
            settingsDialog.AddCommitted(RaiseClosed);

            fragmentPanel = new App.Fragments.ParameterGridPanel(modelSource);
            fragmentPanel.AddChanged(OnFragmentsChanged);
            fragmentPanel.AddApplied(RaiseUpdated);
            fragmentPanel.AddRefreshed(RaiseEdited);
            fragmentPanel.AddReset(RaiseReset);
            fragmentPanel.AddCommitted(RaiseCleared);
            fragmentPanel.AddValidated(RaiseCommitted);
            fragmentPanel.AddClosed(RaiseCancelled);

            // The 3 and 1 match the three cells filled below, whose first index runs 0 to 2 with
            // the second fixed at 0. The order is angle editor, settings dialog, fragment panel.
            grid = new GridControl(App.Text.Railings.StringTable.GetString369(), 3, 1);
            grid.SetControl(0, 0, angleParameter.RootGrid);

            grid.SetControl(1, 0, settingsDialog.LayoutGrid);
            grid.SetControl(2, 0, fragmentPanel.Grid);
            dialogWindow.Controls.Add(grid);
        }

        /// <summary>
        /// Forwards the settings dialog's Committed as Closed. Like every Raise method here, it
        /// passes the child's sender and args through unchanged, so subscribers see the child as
        /// sender, not this panel. The field is copied to a local first, so a concurrent removal
        /// between the null check and the call cannot null the delegate being invoked.
        /// </summary>
        private void RaiseClosed(object sender, EventArgs e)
        {
            EventHandler eventHandler = closed;

            if (eventHandler == null)
            {
                return;
            }

            eventHandler(sender, e);
        }

        /// <summary>
        /// Forwards the fragment panel's Closed as Cancelled.
        /// </summary>
        private void RaiseCancelled(object sender, EventArgs e)
        {
            EventHandler eventHandler = cancelled;

            if (eventHandler == null)
            {
                return;
            }

            eventHandler(sender, e);
        }

        /// <summary>
        /// Forwards the fragment panel's Validated as Committed.
        /// </summary>
        private void RaiseCommitted(object sender, EventArgs e)
        {
            EventHandler eventHandler = committed;

            if (eventHandler == null)
            {
                return;
            }

            eventHandler(sender, e);
        }

        /// <summary>
        /// Forwards the fragment panel's Committed as Cleared.
        /// </summary>
        private void RaiseCleared(object sender, EventArgs e)
        {
            EventHandler eventHandler = cleared;

            if (eventHandler == null)
            {
                return;
            }

            eventHandler(sender, e);
        }

        /// <summary>
        /// Forwards the fragment panel's Reset under the same name.
        /// </summary>
        private void RaiseReset(object sender, EventArgs e)
        {
            EventHandler eventHandler = reset;

            if (eventHandler == null)
            {
                return;
            }

            eventHandler(sender, e);
        }

        /// <summary>
        /// Forwards the fragment panel's Refreshed as Edited.
        /// </summary>
        private void RaiseEdited(object sender, EventArgs e)
        {
            EventHandler eventHandler = edited;

            if (eventHandler == null)
            {
                return;
            }

            eventHandler(sender, e);
        }

        /// <summary>
        /// Forwards the fragment panel's Applied as Updated.
        /// </summary>
        private void RaiseUpdated(object sender, EventArgs e)
        {
            EventHandler eventHandler = updated;

            if (eventHandler == null)
            {
                return;
            }

            eventHandler(sender, e);
        }

        /// <summary>
        /// One of three paths into Changed. Here the fragment panel's own Changed passes straight
        /// through with no settings write.
        /// </summary>
        private void OnFragmentsChanged(object sender, EventArgs e)
        {
            EventHandler eventHandler = changed;

            if (eventHandler == null)
            {
                return;
            }

            eventHandler(sender, e);
        }

        /// <summary>
        /// Forwards the settings dialog's FlagChanged as Deactivated.
        /// </summary>
        private void RaiseDeactivated(object sender, EventArgs e)
        {
            EventHandler eventHandler = deactivated;

            if (eventHandler == null)
            {
                return;
            }

            eventHandler(sender, e);
        }

        /// <summary>
        /// Forwards the settings dialog's third commit as Activated.
        /// </summary>
        private void RaiseActivated(object sender, EventArgs e)
        {
            EventHandler eventHandler = activated;

            if (eventHandler == null)
            {
                return;
            }

            eventHandler(sender, e);
        }

        /// <summary>
        /// Forwards the settings dialog's second commit as Validated.
        /// </summary>
        private void RaiseValidated(object sender, EventArgs e)
        {
            EventHandler eventHandler = validated;

            if (eventHandler == null)
            {
                return;
            }

            eventHandler(sender, e);
        }

        /// <summary>
        /// Forwards the settings dialog's first commit as SelectionChanged.
        /// </summary>
        private void RaiseSelectionChanged(object sender, EventArgs e)
        {
            EventHandler eventHandler = selectionChanged;

            if (eventHandler == null)
            {
                return;
            }

            eventHandler(sender, e);
        }

        /// <summary>
        /// Passes the settings dialog's Changed straight through to Changed, like
        /// OnFragmentsChanged.
        /// </summary>
        private void OnSettingsChanged(object sender, EventArgs e)
        {
            EventHandler eventHandler = changed;

            if (eventHandler == null)
            {
                return;
            }

            eventHandler(sender, e);
        }

        /// <summary>
        /// Forwards the angle editor's refresh request as Refreshed. No settings are written on
        /// this path.
        /// </summary>
        private void RaiseRefreshed(object sender, EventArgs e)
        {
            EventHandler eventHandler = refreshed;

            if (eventHandler == null)
            {
                return;
            }

            eventHandler(sender, e);
        }

        /// <summary>
        /// Copies the editor's current angle into the document's angle settings and marks it
        /// modified, then raises Changed. The write happens even when Changed has no subscribers,
        /// because the null check comes after it.
        /// </summary>
        private void OnAngleChanged(object sender, EventArgs e)
        {
            documentContext.GetSettings().GetAngleSettings().SetAngle(angleParameter.Angle);
            documentContext.GetSettings().GetAngleSettings().AngleModified = true;
            EventHandler eventHandler = changed;

            if (eventHandler == null)
            {
                return;
            }

            eventHandler(sender, e);
        }

        /// <summary>
        /// Copies both mode and direction from the editor and sets both Modified flags together,
        /// even if only one of them differs. Changed is raised last, so subscribers read settings
        /// that are already updated.
        /// </summary>
        private void OnModeChanged(object sender, EventArgs e)
        {
            documentContext.GetSettings().GetAngleSettings().Mode = angleParameter.GetMode();
            documentContext.GetSettings().GetAngleSettings().SetDirection(angleParameter.GetDirection());
            documentContext.GetSettings().GetAngleSettings().ModeModified = true;
            documentContext.GetSettings().GetAngleSettings().DirectionModified = true;
            EventHandler eventHandler = changed;

            if (eventHandler == null)
            {
                return;
            }

            eventHandler(sender, e);
        }

        /// <summary>
        /// Pushes the current angle settings, including the three Modified flags, into the angle
        /// editor, then refreshes the other two children. The update flags are set first and
        /// cleared last. With no try or finally, an exception from any child leaves all four flags
        /// set to true.
        /// </summary>
        internal void Reload()
        {
            SetUpdating(true);

            angleParameter.SetValues(
                documentContext.GetSettings().GetAngleSettings().Mode,
                documentContext.GetSettings().GetAngleSettings().GetAngle(),
                documentContext.GetSettings().GetAngleSettings().GetDirection(),
                documentContext.GetSettings().GetAngleSettings().ModeModified,
                documentContext.GetSettings().GetAngleSettings().AngleModified,
                documentContext.GetSettings().GetAngleSettings().DirectionModified);

            settingsDialog.RefreshEditors();
            fragmentPanel.RefreshAll();
            SetUpdating(false);
        }

        /// <summary>
        /// Sets the same value on this panel's flag and on one flag in each child, so the
        /// children's states are switched together. The IsUpdating setter changes only the first of
        /// the four.
        /// </summary>
        private void SetUpdating(bool value)
        {
            isUpdating = value;
            angleParameter.SuppressEvents = value;
            settingsDialog.UpdatesLocked = value;
            fragmentPanel.Suspended = value;
        }

        /// <summary>
        /// Runs LoadFromModel on the settings dialog, then ApplyDocumentValues on the fragment
        /// panel, in that order. The angle editor takes no part, since its changes are written to
        /// the settings as they happen.
        /// </summary>
        internal void Save()
        {
            settingsDialog.LoadFromModel();
            fragmentPanel.ApplyDocumentValues();
        }

        /// <summary>
        /// Applies value to the settings dialog's editors, then calls EnableFirstEditor
        /// unconditionally. So the first editor ends in whatever state that call gives it, even
        /// when value is false.
        /// </summary>
        internal void SetListState(bool value)
        {
            settingsDialog.SetEditorsEnabled(value);
            settingsDialog.EnableFirstEditor();
        }

        /// <summary>
        /// The only Notify method that targets the angle editor, and it passes isFromCAD as true.
        /// Every other Notify method forwards to a settings dialog or fragment panel setter without
        /// such a flag.
        /// </summary>
        internal void NotifyOptions(J.ParameterValue value)
        {
            angleParameter.SetValue(value, isFromCAD: true);
        }

        /// <summary>
        /// Routes to the settings dialog's first value. The next three methods feed its second
        /// value, third value and flag.
        /// </summary>
        internal void NotifyList(J.ParameterValue value)
        {
            settingsDialog.SetFirstValue(value);
        }

        internal void NotifyListChange(J.ParameterValue value)
        {
            settingsDialog.SetSecondValue(value);
        }

        internal void NotifyListRefresh(J.ParameterValue value)
        {
            settingsDialog.SetThirdValue(value);
        }

        /// <summary>
        /// The only Notify method that takes a BendOperation rather than a ParameterValue. It goes
        /// to the settings dialog's flag setter.
        /// </summary>
        internal void NotifyListSelection(J.BendOperation value)
        {
            settingsDialog.SetFlagValue(value);
        }

        /// <summary>
        /// The six NotifyDetail methods map in order onto the fragment panel's first through sixth
        /// value setters.
        /// </summary>
        internal void NotifyDetailChange(J.ParameterValue value)
        {
            fragmentPanel.SetFirstValue(value);
        }

        internal void NotifyDetailUpdate(J.ParameterValue value)
        {
            fragmentPanel.SetSecondValue(value);
        }

        internal void NotifyDetailRefresh(J.ParameterValue value)
        {
            fragmentPanel.SetThirdValue(value);
        }

        internal void NotifyDetailSelect(J.ParameterValue value)
        {
            fragmentPanel.SetFourthValue(value);
        }

        internal void NotifyDetailEdit(J.ParameterValue value)
        {
            fragmentPanel.SetFifthValue(value);
        }

        /// <summary>
        /// Feeds the sixth and last fragment panel value. The fragment panel gets more Notify
        /// inputs than the other children.
        /// </summary>
        internal void NotifyDetailClear(J.ParameterValue value)
        {
            fragmentPanel.SetSixthValue(value);
        }
    }
}
