/*
 * Builds a properties window from three forms and keeps it in step with a RodConnectionViewModel.
 * The selection form holds two pick lists. The options form holds a model handle and three choice
 * groups. The parameters form holds three tabs. The constructor creates the controls, fills and
 * appends the forms, subscribes to control and view-model events and then runs a first UpdateUi.
 * Choice-group changes are written into the view model, and its PropertyChanged notifications come
 * back through UpdateUi, with the isUpdating flag breaking the loop between the two directions.
 * Picks passed in through HandleExecutionFacePick and HandleEndPlateFacePick fill the two lists
 * and add records to the view model, and control events are raised again to outside subscribers.
 */
using ChangeEventArgs = A.Connections.ChangeEventArgs;
using A;
using ParameterBinder = A.Connections.ParameterBinder;
using a;
using App.Strings;
using c;
using D;
using E;
using H;
using J;
using m;
using N;
using NLog;
using ParameterDialogs;
using Q;
using RodConnectionCommands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;
using ResourceStrings = E.ResourceStrings;
using Styles = h;

namespace RodConnections
{
    public class RodConnectionPropertiesWindow : PropertiesWindow
    {
        private const string ExecutionGroupName = "Ausführung";

        private const string EndPlateGroupName = "Stirnplatte";

        private const string StiffenerGroupName = "Versteifung";

        private ControlsWindowForm selectionForm;

        private ControlsWindowForm optionsForm;

        private ControlsWindowForm parametersForm;

        /// <summary>
        /// Created from the application's active model with the record key of the first parameter
        /// tab. OnSelectedTabChanged replaces its record whenever the tab changes, and Dispose
        /// releases it.
        /// </summary>
        private ModelHandle modelHandle;

        private SelectionGroup<CompassPoint> compassPointGroup;

        private GridControl optionsGrid;

        private SelectionGroup<AxisDirection> axisDirectionGroup;

        private SelectionGroup<FlipMode> flipModeGroup;

        private TabControl parametersTabs;

        private ParameterPanel2 mainPanel;

        private ParameterDialog parameterDialog;

        private RodConnectionEditor editorPanel;

        protected readonly ServiceContainer modelContext;

        /// <summary>
        /// Created in the constructor with three null arguments and handed to all three parameter
        /// tabs, so they share this one binder.
        /// </summary>
        protected readonly ParameterBinder eventHub;

        protected readonly ILogger logger;

        protected readonly RodViewModelBase connectionEditor;

        /// <summary>
        /// True only while UpdateUi runs. The three choice-group handlers return early while it is
        /// set, so values that UpdateOptions pushes into the controls are not written back to the
        /// view model, and a nested UpdateUi call returns at once.
        /// </summary>
        protected bool isUpdating;

        protected IconMenuItem executionSelection;

        protected IconMenuItem endPlateSelection;

        private EventHandler executionChanged;

        private EventHandler endPlateChanged;

        private EventHandler<SelectionChangedEventArgs> executionSelectionChanged;

        private EventHandler<SelectionChangedEventArgs> endPlateSelectionChanged;

        private EventHandler contentsRefreshed;

        private EventHandler<SelectionChangedEventArgs> selectionChanged;

        private EventHandler<DetailsEventArgs> executionDetails;

        private EventHandler<DetailsEventArgs> endPlateDetails;

        /// <summary>
        /// Null only when the constructor was given a null view model, since connectionEditor is
        /// assigned straight from that argument.
        /// </summary>
        private RodConnectionViewModel ViewModel
        {
            get
            {
                return connectionEditor as RodConnectionViewModel;
            }
        }

        /// <summary>
        /// These Add and Remove pairs let outside code subscribe to the events, which the handlers
        /// below raise again; Details and selection events pass the original sender on, while
        /// OnMainPanelChanged passes this window.
        /// </summary>
        // The window's events under the profile command's names: each list's pick button, the objects removed from it
        // (ExecutionSelectionChanged, EndPlateSelectionChanged: their handlers drop those objects' records, so they are
        // the lists' removals, not their selection changes) and the main tab's part picker (ContentsRefreshed).
        public event EventHandler ExecutionChanged
        {
            add => AddExecutionChanged(value);
            remove => RemoveExecutionChanged(value);
        }

        public event EventHandler<SelectionChangedEventArgs> ExecutionSelectionChanged
        {
            add => AddExecutionDetails(value.Invoke);
            remove => RemoveExecutionDetails(value.Invoke);
        }

        public event EventHandler EndPlateChanged
        {
            add => AddEndPlateChanged(value);
            remove => RemoveEndPlateChanged(value);
        }

        public event EventHandler<SelectionChangedEventArgs> EndPlateSelectionChanged
        {
            add => AddEndPlateDetails(value.Invoke);
            remove => RemoveEndPlateDetails(value.Invoke);
        }

        public event EventHandler ContentsRefreshed
        {
            add => AddContentsRefreshed(value);
            remove => RemoveContentsRefreshed(value);
        }

        public void AddExecutionChanged(EventHandler h)
        {
            executionChanged += h;
        }

        public void RemoveExecutionChanged(EventHandler h)
        {
            executionChanged -= h;
        }

        public void AddEndPlateChanged(EventHandler h)
        {
            endPlateChanged += h;
        }

        public void RemoveEndPlateChanged(EventHandler h)
        {
            endPlateChanged -= h;
        }

        public void AddExecutionSelectionChanged(EventHandler<SelectionChangedEventArgs> h)
        {
            executionSelectionChanged += h;
        }

        public void RemoveExecutionSelectionChanged(EventHandler<SelectionChangedEventArgs> h)
        {
            executionSelectionChanged -= h;
        }

        public void AddEndPlateSelectionChanged(EventHandler<SelectionChangedEventArgs> h)
        {
            endPlateSelectionChanged += h;
        }

        public void RemoveEndPlateSelectionChanged(EventHandler<SelectionChangedEventArgs> h)
        {
            endPlateSelectionChanged -= h;
        }

        public void AddContentsRefreshed(EventHandler h)
        {
            contentsRefreshed += h;
        }

        public void RemoveContentsRefreshed(EventHandler h)
        {
            contentsRefreshed -= h;
        }

        public void AddSelectionChanged(EventHandler<SelectionChangedEventArgs> h)
        {
            selectionChanged += h;
        }

        public void RemoveSelectionChanged(EventHandler<SelectionChangedEventArgs> h)
        {
            selectionChanged -= h;
        }

        public void AddExecutionDetails(EventHandler<DetailsEventArgs> h)
        {
            executionDetails += h;
        }

        public void RemoveExecutionDetails(EventHandler<DetailsEventArgs> h)
        {
            executionDetails -= h;
        }

        public void AddEndPlateDetails(EventHandler<DetailsEventArgs> h)
        {
            endPlateDetails += h;
        }

        public void RemoveEndPlateDetails(EventHandler<DetailsEventArgs> h)
        {
            endPlateDetails -= h;
        }

        /// <summary>
        /// The order of these steps matters. The view model and eventHub must be set before
        /// InitializeControls builds the tabs that take them. The forms and controls must exist
        /// before FillForms. Subscribing comes before the first UpdateUi, and that pass runs with
        /// isUpdating set so it writes nothing back.
        /// </summary>
        public RodConnectionPropertiesWindow(ServiceContainer h, ILogger i, RodConnectionViewModel j)
        {
            this.modelContext = h;
            this.logger = i;
            this.connectionEditor = j;
            // Must be created before InitializeControls, because InitializeParameterTabs passes it
            // to every panel.
            this.eventHub = new ParameterBinder(null, null, null);
            this.InitializeForms();
            this.InitializeControls();
            this.FillForms();
            this.AppendForms();
            this.SubscribeToEvents();
            this.UpdateUi();
        }
        protected override void Dispose(bool h)
        {
            base.Dispose(h);
            // Null-conditional because modelHandle is still null if construction stopped before
            // InitializeModelHandle.
            this.modelHandle?.Dispose();
        }
        private void InitializeForms()
        {
            selectionForm = new ControlsWindowForm
            {
                Caption = UiStrings.StringResource13
            };
            optionsForm = new ControlsWindowForm
            {
                Caption = UiStrings.StringResource05
            };
            parametersForm = new ControlsWindowForm
            {
                Caption = UiStrings.StringResource12
            };
        }

        private void InitializeControls()
        {
            this.InitializeSelections();
            this.InitializeModelHandle();
            this.InitializeCompassPointGroup();
            this.InitializeOptionsGrid();
            this.InitializeParameterTabs();
        }
        private void InitializeModelHandle()
        {
            // Uses the same record key that OnSelectedTabChanged assigns for tab index 0, which
            // matches the main panel tab being first.
            this.modelHandle = new ModelHandle(Styles.ApplicationHost.ActiveModel, StringTable.GetString359(), Array.Empty<ControlItem>());
        }
        private void InitializeCompassPointGroup()
        {
            // Each item passes the same resource string as both its text arguments, unlike the
            // option groups below, which pass a caption and a separate icon name.
            List<ChoiceItem> items = new List<ChoiceItem>
            {
                new ChoiceItem(CompassPoint.NorthWest, UiStrings.StringResource67, UiStrings.StringResource67),
                new ChoiceItem(CompassPoint.NorthEast, UiStrings.StringResource69, UiStrings.StringResource69),
                new ChoiceItem(CompassPoint.SouthWest, UiStrings.StringResource68, UiStrings.StringResource68),
                new ChoiceItem(CompassPoint.SouthEast, UiStrings.StringResource70, UiStrings.StringResource70)
            };
            this.compassPointGroup = new SelectionGroup<CompassPoint>(false, 25.0, 25.0);
            this.compassPointGroup.SetItems(items);
        }
        private void InitializeOptionsGrid()
        {
            this.optionsGrid = new GridControl();
            // One row and two columns, both auto-sized. Cell (0,0) gets the axis-direction frame
            // and cell (0,1) the flip-mode frame.
            this.optionsGrid.SetDimensions(1, 2);
            this.optionsGrid.SetAutoWidth(0);
            this.optionsGrid.SetAutoWidth(1);
            List<ChoiceItem> items = new List<ChoiceItem>
            {
                new ChoiceItem(AxisDirection.Horizontal, LabelCatalog.HorizontalCaption, ResourceStrings.HorizontalIconName),
                new ChoiceItem(AxisDirection.Vertical, LabelCatalog.VerticalCaption, ResourceStrings.VerticalIconName)
            };
            this.axisDirectionGroup = new SelectionGroup<AxisDirection>(false, null, null);
            this.axisDirectionGroup.SetItems(items);
            FrameControl frameControl = new FrameControl
            {
                HeaderText = UiStrings.StringResource66
            };
            frameControl.Children.Add(this.axisDirectionGroup.CreateControl());
            List<ChoiceItem> items2 = new List<ChoiceItem>
            {
                new ChoiceItem(FlipMode.Normal, LabelCatalog.NormalCaption, ResourceStrings.NormalIconName),
                new ChoiceItem(FlipMode.Mirrored, LabelCatalog.MirroredCaption, ResourceStrings.MirroredIconName)
            };
            this.flipModeGroup = new SelectionGroup<FlipMode>(false, null, null);
            this.flipModeGroup.SetItems(items2);
            FrameControl frameControl2 = new FrameControl
            {
                HeaderText = UiStrings.StringResource71
            };
            frameControl2.Children.Add(this.flipModeGroup.CreateControl());
            this.optionsGrid.SetControl(0, 0, frameControl);
            this.optionsGrid.SetControl(0, 1, frameControl2);
        }
        private void InitializeParameterTabs()
        {
            // The order in which tabs are added fixes their indexes: 0 is the main panel, 1 is the
            // parameter dialog and 2 is the editor. OnSelectedTabChanged maps these indexes to
            // record keys, and UpdateParameterDialogVisibility hides index 1, so adding or
            // reordering tabs must change both.
            this.parametersTabs = new TabControl();
            this.mainPanel = new ParameterPanel2(this.modelContext, this.eventHub, this.ViewModel);
            // Subscribed before InitializeView, so a Changed event raised while the view is built
            // already reaches OnMainPanelChanged.
            this.mainPanel.AddChanged(this.OnMainPanelChanged);
            this.mainPanel.InitializeView();
            this.parametersTabs.Tabs.Add(this.mainPanel.GetActiveTab());
            this.parameterDialog = new ParameterDialog(this.eventHub, this.ViewModel);
            this.parameterDialog.BuildLayout();
            this.parametersTabs.Tabs.Add(this.parameterDialog.Tab);
            this.editorPanel = new RodConnectionEditor(this.eventHub, this.ViewModel);
            this.editorPanel.Build();
            this.parametersTabs.Tabs.Add(this.editorPanel.Tab);
        }
        private void InitializeSelections()
        {
            this.executionSelection = new IconMenuItem(UiStrings.StringResource03, null, true, 0.0);
            this.endPlateSelection = new IconMenuItem(UiStrings.StringResource25, null, true, 0.0);
        }
        private void FillForms()
        {
            // Each list contributes its own control. The lists themselves stay fields, so the pick
            // handlers work on the lists rather than on the controls.
            this.selectionForm.Controls.Add(this.executionSelection.CreateControl());
            this.selectionForm.Controls.Add(this.endPlateSelection.CreateControl());
            this.optionsForm.Controls.Add(this.modelHandle.CreateControl());
            this.optionsForm.Controls.Add(this.optionsGrid);
            this.parametersForm.Controls.Add(this.parametersTabs);
        }
        private void AppendForms()
        {
            this.AppendForm(this.selectionForm);
            this.AppendForm(this.optionsForm);
            this.AppendForm(this.parametersForm);
        }
        private void SubscribeToEvents()
        {
            this.executionSelection.AddDetailsRequested(this.OnExecutionDetails);
            this.executionSelection.AddSelectionChanged(this.OnExecutionSelectionChanged);
            this.executionSelection.AddValueChanged(this.OnExecutionChanged);
            this.endPlateSelection.AddDetailsRequested(this.OnEndPlateDetails);
            this.endPlateSelection.AddSelectionChanged(this.OnEndPlateSelectionChanged);
            this.endPlateSelection.AddValueChanged(this.OnEndPlateChanged);
            this.axisDirectionGroup.AddValueChanged(this.OnAxisDirectionChanged);
            this.flipModeGroup.AddValueChanged(this.OnFlipModeChanged);
            this.compassPointGroup.AddValueChanged(this.OnCompassPointChanged);
            // The assignment compiles only because RodConnectionViewModel implements
            // INotifyPropertyChanged. The null check skips the subscription when no view model was
            // given.
            INotifyPropertyChanged notifyPropertyChanged = this.ViewModel;
            if (notifyPropertyChanged != null)
            {
                notifyPropertyChanged.PropertyChanged += this.OnViewModelPropertyChanged;
            }
            // Subscribed last, after all tabs are added, so building the tabs does not update the
            // model handle.
            this.parametersTabs.SelectedTabChanged += this.OnSelectedTabChanged;
        }
        private void OnSelectedTabChanged(object h, TabControlSelectedTabChangedEventArgs i)
        {
            if (this.modelHandle == null)
            {
                return;
            }
            // Any index other than 0, 1 or 2 leaves text null, and the handle keeps its current
            // record.
            int num = this.parametersTabs.Tabs.IndexOf(i.SelectedTab);
            string text = null;
            if (num == 0)
            {
                text = StringTable.GetString359();
            }
            else if (num == 1)
            {
                text = StringTable.GetString360();
            }
            else if (num == 2)
            {
                text = StringTable.GetString361();
            }
            if (!string.IsNullOrEmpty(text))
            {
                this.modelHandle.SetRecord(new ModelRecord(text, Array.Empty<ControlItem>()));
            }
        }
        private void OnAxisDirectionChanged(object h, object i)
        {
            // Skips writes that come from UpdateOptions setting the group during UpdateUi, and
            // skips them when there is no view model.
            if (this.isUpdating || this.ViewModel == null)
            {
                return;
            }
            AxisDirection axisDirection = (AxisDirection)i;
            // The axis-direction choice is stored in the property named ConnectionType. The flip
            // mode goes to JointType and the compass point to SurfaceFinish below.
            this.ViewModel.ConnectionType = axisDirection;
        }
        private void OnFlipModeChanged(object h, object i)
        {
            if (this.isUpdating || this.ViewModel == null)
            {
                return;
            }
            FlipMode flipMode = (FlipMode)i;
            this.ViewModel.JointType = flipMode;
            // Needed here because a change to Mirrored hides the parameter dialog tab at once. The
            // PropertyChanged path also reaches this call through RefreshPanels, but not while
            // isUpdating is set.
            this.UpdateParameterDialogVisibility();
        }
        private void OnCompassPointChanged(object h, object i)
        {
            if (this.isUpdating || this.ViewModel == null)
            {
                return;
            }
            CompassPoint compassPoint = (CompassPoint)i;
            this.ViewModel.SurfaceFinish = compassPoint;
        }
        private void OnViewModelPropertyChanged(object h, PropertyChangedEventArgs i)
        {
            // Every property change refreshes the whole window. Changes raised during that
            // refresh, for example by Refresh or by the writes above, end at UpdateUi's isUpdating
            // check.
            this.UpdateUi();
        }
        /// <summary>
        /// While ViewModel.IsVisible() is true, picks add to the list. Otherwise the list is
        /// emptied first, so it holds at most the new pick. A record is added only when TryAdd
        /// reports success. ViewModel is used without a null check, so a view model is required.
        /// </summary>
        public void HandleExecutionFacePick(ConnectionEnd h, ModelObject i, ModelFace j)
        {
            if (this.ViewModel.IsVisible())
            {
                if (this.executionSelection.TryAdd(ModelObjectConverter.ToArray(h.GetModelObject())))
                {
                    this.ViewModel.AddFirstRecord(new RodConnectionGroupedRecord(h, i, j));
                }
                return;
            }
            // Removes the first entry until FirstOrDefault yields null, emptying the list one
            // object at a time.
            while (this.executionSelection.Value.FirstOrDefault<ModelObject>() != null)
            {
                this.executionSelection.Remove(this.executionSelection.Value.First<ModelObject>());
            }
            // The record is added only if the list accepted the object, so the view model's
            // records follow what the list holds.
            if (this.executionSelection.TryAdd(ModelObjectConverter.ToArray(h.GetModelObject())))
            {
                this.ViewModel.AddFirstRecord(new RodConnectionGroupedRecord(h, i, j));
            }
        }
        public void HandleEndPlateFacePick(ConnectionEnd h, ModelObject i, ModelFace j)
        {
            // Same pattern as the execution pick, but the append-or-replace choice comes from
            // IsLocked() instead of IsVisible(), and the record goes to AddSecondRecord.
            if (this.ViewModel.IsLocked())
            {
                if (this.endPlateSelection.TryAdd(ModelObjectConverter.ToArray(h.GetModelObject())))
                {
                    this.ViewModel.AddSecondRecord(new RodConnectionGroupedRecord(h, i, j));
                }
                return;
            }
            while (this.endPlateSelection.Value.FirstOrDefault<ModelObject>() != null)
            {
                this.endPlateSelection.Remove(this.endPlateSelection.Value.First<ModelObject>());
            }
            if (this.endPlateSelection.TryAdd(ModelObjectConverter.ToArray(h.GetModelObject())))
            {
                this.ViewModel.AddSecondRecord(new RodConnectionGroupedRecord(h, i, j));
            }
        }
        private void UpdateUi()
        {
            // Re-entrant calls return here. Without a view model there is nothing to show.
            if (this.isUpdating || this.ViewModel == null)
            {
                return;
            }
            this.isUpdating = true;
            // The finally clears the flag even if Refresh or a panel throws. Without it, all later
            // updates and choice-group changes would be ignored.
            try
            {
                // The view model is refreshed first, so the options and panels below read its
                // current values.
                this.connectionEditor.Refresh();
                this.UpdateOptions();
                this.RefreshPanels();
            }
            finally
            {
                this.isUpdating = false;
            }
        }
        private void UpdateOptions()
        {
            // Null-conditional so that a call made before the groups exist does nothing.
            this.axisDirectionGroup?.SetValue(this.ViewModel.ConnectionType);

            this.flipModeGroup?.SetValue(this.ViewModel.JointType);

            this.compassPointGroup?.SetValue(this.ViewModel.SurfaceFinish);
        }
        private void RefreshPanels()
        {
            this.mainPanel?.Refresh();

            this.parameterDialog?.Reload();

            // The visibility update runs last, after the parameter dialog has reloaded, so it sees
            // the current JointType.
            this.editorPanel?.RefreshToggles();

            this.UpdateParameterDialogVisibility();
        }
        private void UpdateParameterDialogVisibility()
        {
            // If the view model is null, ViewModel?.JointType is null, which differs from
            // Mirrored, so the tab stays visible. For example, JointType Normal gives true (shown)
            // and Mirrored gives false (hidden).
            if (this.parameterDialog?.Tab?.Control != null)
            {
                bool flag = this.ViewModel?.JointType != FlipMode.Mirrored;
                this.parameterDialog.Tab.Control.IsVisible = flag;
                // A hidden tab must not stay selected. Moving the selection to the main panel's
                // tab raises SelectedTabChanged, which sets the model handle to that tab's record
                // key.
                if (!flag && this.parametersTabs.SelectedTab == this.parameterDialog.Tab)
                {
                    this.parametersTabs.SelectedTab = this.mainPanel.GetActiveTab();
                }
            }
        }
        /// <summary>
        /// Forwards to the main panel only, so only values that panel handles can be set this way.
        /// </summary>
        public void SetParameter(ConnectionValue h, string i)
        {
            this.mainPanel.SetValue(h, i);
        }
        private void OnMainPanelChanged(object h, EventArgs i)
        {
            // The sender is replaced with this window. The original EventArgs are passed on.
            this.contentsRefreshed?.Invoke(this, i);
        }
        private void OnExecutionDetails(object h, DetailsEventArgs i)
        {
            this.executionDetails?.Invoke(h, i);
        }
        private void OnExecutionSelectionChanged(object h, SelectionChangedEventArgs i)
        {
            this.executionSelectionChanged?.Invoke(h, i);
        }
        /// <summary>
        /// The ChangeEventArgs are passed on as plain EventArgs to subscribers of ExecutionChanged.
        /// </summary>
        private void OnExecutionChanged(object h, ChangeEventArgs i)
        {
            this.executionChanged?.Invoke(h, i);
        }
        private void OnEndPlateDetails(object h, DetailsEventArgs i)
        {
            this.endPlateDetails?.Invoke(h, i);
        }
        private void OnEndPlateSelectionChanged(object h, SelectionChangedEventArgs i)
        {
            this.endPlateSelectionChanged?.Invoke(h, i);
        }
        private void OnEndPlateChanged(object h, ChangeEventArgs i)
        {
            // Like the execution counterpart, this keeps the list's original sender, so
            // subscribers can tell which control raised it.
            this.endPlateChanged?.Invoke(h, i);
        }
    }
}
