/*
 * Builds a window with a two-tab control that holds three single-object selection controls, one on
 * the first tab and two on the second. Callers put model objects into the controls and read them
 * back as objects, ids or names. Removals from the controls are passed on as three typed events,
 * and tab switches and focus are passed on as plain events. The field `_selectedTab` follows the
 * selected tab through each tab's `Tag`, and the field `controlsVisible` decides whether the
 * second tab's content is shown. The constructor builds every control, so all members can be used
 * once it returns.
 */
using System;
using Dialogs;
using Localization;
using Localization2;
using TFlex.Dialogs;
using TFlex.Model;

namespace App.Dialogs
{
    public class ObjectSelectionDialog
    {
		private ControlsWindowForm controlsWindowForm;

		private GridControl gridControl1;

		private TabControl tabControl1;

        private Tab tab1;

		private Tab tab2;

		private ObjectSelectControl objectSelectControlRectFrame;

		private ObjectSelectControl objectSelectControlWeldedJoints;

		private ObjectSelectControl objectSelectControlFillet;

        private bool controlsVisible;

		/// <summary>
		/// Holds the `Tag` of the selected tab: `On` is the first tab and `Off` is the second. It
		/// starts as `On`, which matches the first tab added.
		/// </summary>
		private ToggleState _selectedTab = ToggleState.On;

        /// <summary>
        /// Receives the selection control that raised the change and the model object that was
        /// taken out of it.
        /// </summary>
        public delegate void ObjectRemovedHandler(object sender, ModelObject modelObject);

        public event ObjectRemovedHandler FirstRemoved;

        public event ObjectRemovedHandler SecondRemoved;

        public event ObjectRemovedHandler ThirdRemoved;

        public event EventHandler TabChanged;

        public event EventHandler FocusGained;

        /// <summary>
        /// The setter stores any value, but it switches tabs only for `On` or `Off`; any other
        /// value is stored and leaves the visible tab as it was.
        /// </summary>
        public ToggleState CurrentTab
        {
            get
            {
                return _selectedTab;
            }
            set
            {
                _selectedTab = value;
                if (value == ToggleState.Off)
                {
                    tabControl1.SelectedTab = tab2;
                }
                else if (value == ToggleState.On)
                {
                    tabControl1.SelectedTab = tab1;
                }
            }
        }

        /// <summary>
        /// Returns the window built in `InitializeControls`. Assigning a new form does not move the
        /// grid into it.
        /// </summary>
        public ControlsWindowForm MainForm
        {
            get
            {
                return controlsWindowForm;
            }
            set
            {
                controlsWindowForm = value;
            }
        }

        /// <summary>
        /// Returns the outer grid that holds the tab control. Assigning a new grid does not add it
        /// to `MainForm`.
        /// </summary>
        public GridControl RootGrid
        {
            get
            {
                return gridControl1;
            }
            set
            {
                gridControl1 = value;
            }
        }

        /// <summary>
        /// Has a setter only. It shows or hides the second tab's content and both controls on it;
        /// the first tab's control is not touched. The null checks let it run even if a control has
        /// not been built yet.
        /// </summary>
        public bool ControlsVisible
        {
            set
            {
                controlsVisible = value;
                if (objectSelectControlFillet != null)
                {
                    objectSelectControlFillet.IsVisible = controlsVisible;
                }
                if (objectSelectControlWeldedJoints != null)
                {
                    objectSelectControlWeldedJoints.IsVisible = controlsVisible;
                }
                if (tab2 != null && tab2.Control != null)
                {
                    tab2.Control.IsVisible = controlsVisible;
                }
            }
        }

        public ObjectSelectionDialog()
        {
            // This must run before `InitializeControls`, because that method copies
            // `controlsVisible` into the second tab's visibility.
            controlsVisible = true;
            InitializeControls();
        }

        /// <summary>
        /// Builds the controls from the inside out: the selection controls, their grids, the tabs,
        /// the tab control, the outer grid and then the window. Only the first selection control
        /// also forwards `GotFocus`.
        /// </summary>
        private void InitializeControls()
        {
            objectSelectControlRectFrame = new ObjectSelectControl();
            // Each control's `AllowUserAdd` is set to the enum's default value.
            objectSelectControlRectFrame.AllowUserAdd = default(ToolVisibility);
            objectSelectControlRectFrame.StateUpdated += OnFirstStateUpdated;
            objectSelectControlRectFrame.GotFocus += OnFirstGotFocus;

            objectSelectControlFillet = new ObjectSelectControl();
            objectSelectControlFillet.AllowUserAdd = default(ToolVisibility);
            objectSelectControlFillet.StateUpdated += OnSecondStateUpdated;
            objectSelectControlFillet.IsVisible = controlsVisible;

            objectSelectControlWeldedJoints = new ObjectSelectControl();
            objectSelectControlWeldedJoints.AllowUserAdd = default(ToolVisibility);
            objectSelectControlWeldedJoints.StateUpdated += OnThirdStateUpdated;
            objectSelectControlWeldedJoints.IsVisible = controlsVisible;

            GridControl firstTabGrid = new GridControl(ResourceStrings.FirstTabGridName(), 1, 1);
            firstTabGrid.SetControl(0, 0, objectSelectControlRectFrame);

            // The second grid has two cells, with the fillet control at (0,0) and the
            // welded-joints control at (1,0).
            GridControl secondTabGrid = new GridControl(ResourceStrings.SecondTabGridName(), 2, 1);
            secondTabGrid.SetControl(0, 0, objectSelectControlFillet);
            secondTabGrid.SetControl(1, 0, objectSelectControlWeldedJoints);

            tabControl1 = new TabControl(ResourceStrings.TabControlName());
            tabControl1.SelectedTabChanged += OnSelectedTabChanged;

            tab1 = new Tab();
            // The `Tag` values set here are what `OnSelectedTabChanged` casts back into
            // `_selectedTab`, so they must stay `ToggleState` values.
            tab1.Tag = ToggleState.On;
            tab1.Control = firstTabGrid;
            tab1.Control.Label = ResourceStrings2.ResourceText0992();

            tab2 = new Tab();
            tab2.Tag = ToggleState.Off;
            tab2.Control = secondTabGrid;
            tab2.Control.Label = ResourceStrings2.ResourceText1043();
            tab2.Control.IsVisible = controlsVisible;

            tabControl1.Tabs.Add(tab1);
            tabControl1.Tabs.Add(tab2);

            gridControl1 = new GridControl(ResourceStrings.RootGridName(), 1, 1);
            gridControl1.SetControl(0, 0, tabControl1);

            controlsWindowForm = new ControlsWindowForm(ResourceStrings.WindowName(), ResourceStrings2.ResourceText0982());
            controlsWindowForm.Controls.Add(gridControl1);
        }

        private void OnFirstGotFocus(object sender, BaseEventArgs e)
        {
            FocusGained?.Invoke(sender, e);
        }

        /// <summary>
        /// Keeps `_selectedTab` in line with tab changes that do not go through the `CurrentTab`
        /// setter, then raises `TabChanged` with the original event args.
        /// </summary>
        private void OnSelectedTabChanged(object sender, TabControlSelectedTabChangedEventArgs e)
        {
            _selectedTab = (ToggleState)e.SelectedTab.Tag;
            TabChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Only the first removed object is forwarded; if several are removed in one update, the
        /// others raise no event. An update with no removals raises nothing. The handler is copied
        /// to a local before the null check.
        /// </summary>
        private void OnSecondStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            if (e.RemovedObjects != null && e.RemovedObjects.Count > 0)
            {
                ObjectRemovedHandler handler = SecondRemoved;
                if (handler != null)
                {
                    handler(sender, e.RemovedObjects[0].PlainObject.ModelObject);
                }
            }
        }

        private void OnThirdStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            if (e.RemovedObjects != null && e.RemovedObjects.Count > 0)
            {
                ObjectRemovedHandler handler = ThirdRemoved;
                if (handler != null)
                {
                    handler(sender, e.RemovedObjects[0].PlainObject.ModelObject);
                }
            }
        }

        private void OnFirstStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            if (e.RemovedObjects != null && e.RemovedObjects.Count > 0)
            {
                ObjectRemovedHandler handler = FirstRemoved;
                if (handler != null)
                {
                    handler(sender, e.RemovedObjects[0].PlainObject.ModelObject);
                }
            }
        }

        /// <summary>
        /// Replaces the control's single selection with `modelObject` wrapped in a new plain-object
        /// entry.
        /// </summary>
        internal void SetThirdObject(ModelObject modelObject)
        {
            objectSelectControlWeldedJoints.SingleObject = new ObjectSelectControlPlainObject(modelObject);
        }

        internal void SetSecondObject(ModelObject modelObject)
        {
            objectSelectControlFillet.SingleObject = new ObjectSelectControlPlainObject(modelObject);
        }

        internal void SetFirstObject(ModelObject modelObject)
        {
            objectSelectControlRectFrame.SingleObject = new ObjectSelectControlPlainObject(modelObject);
        }

        /// <summary>
        /// Returns null when the control's list is empty or its single entry has no model object.
        /// The other getters for objects, ids and names use the same two checks on their own
        /// control.
        /// </summary>
        internal ModelObject FirstObject()
        {
            if (objectSelectControlRectFrame.Objects.Count > 0 && objectSelectControlRectFrame.SingleObject.ModelObject != null)
            {
                return objectSelectControlRectFrame.SingleObject.ModelObject;
            }
            return null;
        }

        /// <summary>
        /// Returns the empty id (0) under the same conditions as FirstObject.
        /// </summary>
        internal ObjectId FirstObjectId()
        {
            if (objectSelectControlRectFrame.Objects.Count > 0 && objectSelectControlRectFrame.SingleObject.ModelObject != null)
            {
                return objectSelectControlRectFrame.SingleObject.ModelObject.ObjectId;
            }
            return default(ObjectId);
        }

        internal ModelObject SecondObject()
        {
            if (objectSelectControlFillet.Objects.Count > 0 && objectSelectControlFillet.SingleObject.ModelObject != null)
            {
                return objectSelectControlFillet.SingleObject.ModelObject;
            }
            return null;
        }

        internal ObjectId SecondObjectId()
        {
            if (objectSelectControlFillet.Objects.Count > 0 && objectSelectControlFillet.SingleObject.ModelObject != null)
            {
                return objectSelectControlFillet.SingleObject.ModelObject.ObjectId;
            }
            return default(ObjectId);
        }

        /// <summary>
        /// Returns the `Name` of the model object in the second tab's first cell, or null when
        /// nothing is selected there.
        /// </summary>
        internal string SecondObjectName()
        {
            if (objectSelectControlFillet.Objects.Count > 0 && objectSelectControlFillet.SingleObject.ModelObject != null)
            {
                return objectSelectControlFillet.SingleObject.ModelObject.Name;
            }
            return null;
        }

        internal ModelObject ThirdObject()
        {
            if (objectSelectControlWeldedJoints.Objects.Count > 0 && objectSelectControlWeldedJoints.SingleObject.ModelObject != null)
            {
                return objectSelectControlWeldedJoints.SingleObject.ModelObject;
            }
            return null;
        }

        internal ObjectId ThirdObjectId()
        {
            if (objectSelectControlWeldedJoints.Objects.Count > 0 && objectSelectControlWeldedJoints.SingleObject.ModelObject != null)
            {
                return objectSelectControlWeldedJoints.SingleObject.ModelObject.ObjectId;
            }
            return default(ObjectId);
        }

        /// <summary>
        /// Empties all three selection lists, so every getter then returns null or the default id
        /// until a Set method is called again.
        /// </summary>
        internal void ClearSelections()
        {
            objectSelectControlRectFrame.Objects.Clear();
            objectSelectControlWeldedJoints.Objects.Clear();
            objectSelectControlFillet.Objects.Clear();
        }

        /// <summary>
        /// Reads the welded-joints control, the one that `SetThirdObject` fills.
        /// </summary>
        internal string ThirdObjectName()
        {
            if (objectSelectControlWeldedJoints.Objects.Count > 0 && objectSelectControlWeldedJoints.SingleObject.ModelObject != null)
            {
                return objectSelectControlWeldedJoints.SingleObject.ModelObject.Name;
            }
            return null;
        }
    }
}
