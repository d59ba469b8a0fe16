/*
 * Builds a properties window for a stiffener with three forms: a selection form holding a
 * selection tracker, a settings form holding a preview and the shape, edge and switch options, and
 * a parameters form holding text inputs and eight numeric bindings. The constructor runs its steps
 * in a fixed order: it creates the forms and controls, fills and appends the forms, hooks the
 * events, and then loads the view model's state into the controls. Edits made in the controls go
 * to the view model through setters. View-model notifications call RefreshFromModel, which reloads
 * every control and the preview. The shared suppressUpdates flag keeps these two directions from
 * feeding back into each other, and three delegate fields hold the events the window forwards from
 * the tracker.
 */
using System;

using System.ComponentModel;

using System.Collections.Generic;

using System.Linq;

using System.Threading;

using App.Strings;

using WELBETOR.RalreRio.Data.Models;

using NLog;

using ParameterDialogs;

using RodConnectionCommands;

using TFlex.Command;

using TFlex.Dialogs;

using TFlex.Model;

using TFlex.Model.Model3D.Geometry;

namespace RodConnections
{
    /// <summary>
    /// AppendForm and the Dispose(bool) override come from the PropertiesWindow base.
    /// </summary>
    public class StiffenerPropertiesWindow : PropertiesWindow
    {
        private const string StiffenerKey = "Versteifung";

        /// <summary>
        /// CreateForms creates the three forms, FillForms and CreateParametersForm fill them, and
        /// AppendForms passes them to the base in the order selection, settings, parameters.
        /// </summary>
        private ControlsWindowForm selectionForm;

        private ControlsWindowForm settingsForm;

        private ControlsWindowForm parametersForm;

        /// <summary>
        /// CreatePreview creates this handle, each UpdatePreview call passes it a new record, and
        /// Dispose releases it.
        /// </summary>
        private m.ModelHandle modelHandle;

        /// <summary>
        /// This panel is the top row of the parameters form. RefreshFromModel pushes the view
        /// model's title and caption into it.
        /// </summary>
        private TextInputPanel textInputPanel;

        /// <summary>
        /// Each of the eight binding fields is filled through a ref argument in
        /// CreateParametersForm, wired in BindParameters and given its parameter in
        /// AssignParameters. The second and third steps depend on the first having run.
        /// </summary>
        private a.ParameterBinding2 widthBinding;

        private a.ParameterBinding2 angleBinding;

        private a.ParameterBinding2 spacingBinding;

        private a.ParameterBinding2 thicknessBinding;

        private a.ParameterBinding2 radiusBinding;

        private a.ParameterBinding2 lengthBinding;

        private a.ParameterBinding2 heightBinding;

        private a.ParameterBinding2 depthBinding;

        /// <summary>
        /// A 2×2 grid, of which only row 0 is filled: the shape frame in column 0 and the edge
        /// frame in column 1.
        /// </summary>
        private GridControl optionsGrid;

        private FrameControl shapeFrame;

        private FrameControl edgeFrame;

        /// <summary>
        /// The shape choices are FullSheet, PartialSheet and Triangle. The selected value is
        /// written through ViewModel.SetState and read back from ViewModel.SelectedRecords.
        /// </summary>
        private N.SelectionGroup<SheetShape> shapePicker;

        /// <summary>
        /// The edge choices are Chamfer, Drilled and Rounded. The selected value is written through
        /// ViewModel.SetMode and read back from ViewModel.IsVisible().
        /// </summary>
        private N.SelectionGroup<EdgeTreatment> edgePicker;

        /// <summary>
        /// The toggle is checked from ViewModel.Label() and written through
        /// ViewModel.IsVisible(bool). UpdateShapeDependentControls enables it only for
        /// PartialSheet.
        /// </summary>
        private ToggleControl visibilityToggle;

        private RadioPanel<Switch> switchPanel;

        /// <summary>
        /// This panel sits in the parameters form's repeat frame. It is enabled for PartialSheet
        /// and Triangle and disabled for FullSheet.
        /// </summary>
        private RadioPanel<RepeatMode> repeatModePanel;

        protected readonly c.ServiceContainer commandContext;

        /// <summary>
        /// The binder is created with three null handlers. It produces every binding entry in
        /// CreateParametersForm, and it is the object through which the width, height and depth
        /// bindings get the per-shape boolean.
        /// </summary>
        protected readonly A.Connections.ParameterBinder checkBindings;

        protected readonly ILogger logger;

        /// <summary>
        /// The field is stored as the base type. ViewModel casts it with as, and the constructor
        /// only accepts a RodViewModel.
        /// </summary>
        protected readonly RodViewModelBase modelSource;

        /// <summary>
        /// This is the re-entrancy guard. It is set while the window writes model values into
        /// controls and while a binding pushes a typed value. Every control handler returns at once
        /// while it is set, so changes made by code are not sent back into the view model.
        /// </summary>
        protected bool suppressUpdates;

        /// <summary>
        /// Created in CreateSelectionTracker. Every other use goes through a cast to
        /// ISelectionHost&lt;ModelObject[]&gt;, which supplies its control, its events and its
        /// selected objects.
        /// </summary>
        protected A.IconMenuItem selectionTracker;

        /// <summary>
        /// These three delegate fields back the forwarded events. They are changed only through the
        /// compare-and-swap Add/Remove methods and are read by the On… forwarding handlers.
        /// </summary>
        private EventHandler refreshed;

        private EventHandler<a.SelectionChangedEventArgs> selectionChanged;

        private EventHandler<a.DetailsEventArgs> detailsRequested;

        private RodViewModel ViewModel
        {
            get
            {
                return this.modelSource as RodViewModel;
            }
        }

        /// <summary>
        /// Returns heightParameter. The offset builder binds it, so the height input edits the same
        /// object that UpdateParameterValues writes.
        /// </summary>
        public TFlex.Model.Parameter OffsetParameter()
        {
            return this.heightParameter;
        }

        /// <summary>
        /// Returns depthParameter, which the offset builder binds to the depth input.
        /// </summary>
        public TFlex.Model.Parameter OffsetValueParameter()
        {
            return this.depthParameter;
        }

        /// <summary>
        /// A lock-free add: it reads the list, combines the handler into it and swaps the result in
        /// only if the field still holds the list it read. If another thread changed the field to X
        /// in between, CompareExchange returns X, which differs from previous, so the loop combines
        /// again onto X and no concurrent add is lost.
        /// </summary>
        public void AddRefreshed(EventHandler handler)
        {
            EventHandler current = this.refreshed;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler combined = ((EventHandler)(Delegate.Combine(previous, handler)));
                current = Interlocked.CompareExchange(ref this.refreshed, combined, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// The same compare-and-swap loop, using Delegate.Remove. Removing a handler that is not in
        /// the list leaves the list as it is, and removing the last one leaves the field null.
        /// </summary>
        public void RemoveRefreshed(EventHandler handler)
        {
            EventHandler current = this.refreshed;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler reduced = ((EventHandler)(Delegate.Remove(previous, handler)));
                current = Interlocked.CompareExchange(ref this.refreshed, reduced, previous);
            }
            while (current != previous);
        }

        // The window's events under the stiffener command's names: the add button (Refreshed) and the objects removed
        // from the list (SelectionChanged: its handler drops the records of the objects the event carries).
        public event EventHandler Refreshed
        {
            add => AddRefreshed(value);
            remove => RemoveRefreshed(value);
        }

        public event EventHandler<a.SelectionChangedEventArgs> SelectionChanged
        {
            add => AddDetailsRequested(value.Invoke);
            remove => RemoveDetailsRequested(value.Invoke);
        }

        /// <summary>
        /// Same compare-and-swap pattern for the list that OnSelectionChanged invokes.
        /// </summary>
        public void AddSelectionChanged(EventHandler<a.SelectionChangedEventArgs> handler)
        {
            EventHandler<a.SelectionChangedEventArgs> current = this.selectionChanged;
            EventHandler<a.SelectionChangedEventArgs> previous;
            do
            {
                previous = current;
                EventHandler<a.SelectionChangedEventArgs> combined = ((EventHandler<a.SelectionChangedEventArgs>)(Delegate.Combine(previous, handler)));
                current = Interlocked.CompareExchange(ref this.selectionChanged, combined, previous);
            }
            while (current != previous);
        }

        public void RemoveSelectionChanged(EventHandler<a.SelectionChangedEventArgs> handler)
        {
            EventHandler<a.SelectionChangedEventArgs> current = this.selectionChanged;
            EventHandler<a.SelectionChangedEventArgs> previous;
            do
            {
                previous = current;
                EventHandler<a.SelectionChangedEventArgs> reduced = ((EventHandler<a.SelectionChangedEventArgs>)(Delegate.Remove(previous, handler)));
                current = Interlocked.CompareExchange(ref this.selectionChanged, reduced, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Same compare-and-swap pattern for the list that OnDetailsRequested invokes.
        /// </summary>
        public void AddDetailsRequested(EventHandler<a.DetailsEventArgs> handler)
        {
            EventHandler<a.DetailsEventArgs> current = this.detailsRequested;
            EventHandler<a.DetailsEventArgs> previous;
            do
            {
                previous = current;
                EventHandler<a.DetailsEventArgs> combined = ((EventHandler<a.DetailsEventArgs>)(Delegate.Combine(previous, handler)));
                current = Interlocked.CompareExchange(ref this.detailsRequested, combined, previous);
            }
            while (current != previous);
        }

        public void RemoveDetailsRequested(EventHandler<a.DetailsEventArgs> handler)
        {
            EventHandler<a.DetailsEventArgs> current = this.detailsRequested;
            EventHandler<a.DetailsEventArgs> previous;
            do
            {
                previous = current;
                EventHandler<a.DetailsEventArgs> reduced = ((EventHandler<a.DetailsEventArgs>)(Delegate.Remove(previous, handler)));
                current = Interlocked.CompareExchange(ref this.detailsRequested, reduced, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Field initializers run before the constructor body, so all eight parameters exist, each
        /// at 0.0, when CreateParametersForm binds them. UpdateParameterValues later overwrites
        /// them from the view model.
        /// </summary>
        private TFlex.Model.Parameter widthParameter = new TFlex.Model.Parameter(0.0);

        private TFlex.Model.Parameter angleParameter = new TFlex.Model.Parameter(0.0);

        private TFlex.Model.Parameter spacingParameter = new TFlex.Model.Parameter(0.0);

        private TFlex.Model.Parameter thicknessParameter = new TFlex.Model.Parameter(0.0);

        private TFlex.Model.Parameter radiusParameter = new TFlex.Model.Parameter(0.0);

        private TFlex.Model.Parameter lengthParameter = new TFlex.Model.Parameter(0.0);

        private TFlex.Model.Parameter heightParameter = new TFlex.Model.Parameter(0.0);

        private TFlex.Model.Parameter depthParameter = new TFlex.Model.Parameter(0.0);

        /// <summary>
        /// The order matters. The forms must exist before CreateControls adds to the parameters
        /// form. FillForms needs the tracker, preview and options grid. SubscribeEvents needs the
        /// bindings filled by CreateParametersForm. RefreshFromModel runs last so that the controls
        /// show the model's values.
        /// </summary>
        public StiffenerPropertiesWindow(c.ServiceContainer commandContext, ILogger logger, RodViewModel viewModel)
        {
            this.commandContext = commandContext;
            this.logger = logger;
            this.modelSource = viewModel;
            // The binder must exist before CreateControls, because CreateParametersForm calls
            // checkBindings.A for every entry.
            this.checkBindings = new A.Connections.ParameterBinder(((EventHandler)(null)), ((EventHandler)(null)), ((EventHandler)(null)));
            this.CreateForms();
            this.CreateControls();
            this.FillForms();
            this.AppendForms();
            this.SubscribeEvents();
            this.RefreshFromModel();
        }

        /// <summary>
        /// Runs the base disposal first, then releases the preview handle when one was created. The
        /// handle is released for either value of disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if ((this.modelHandle != null))
            {
                this.modelHandle.Dispose();
            }
        }

        private void CreateForms()
        {
            this.selectionForm = new ControlsWindowForm() { Caption = UiStrings.StringResource13 };
            this.settingsForm = new ControlsWindowForm() { Caption = UiStrings.StringResource05 };
            this.parametersForm = new ControlsWindowForm() { Caption = UiStrings.StringResource12 };
        }

        /// <summary>
        /// Builds the tracker, the preview, the options grid and the parameters form. FillForms
        /// later depends on the first three.
        /// </summary>
        private void CreateControls()
        {
            this.CreateSelectionTracker();
            this.CreatePreview();
            this.CreateOptionsGrid();
            this.CreateParametersForm();
        }

        private void CreatePreview()
        {
            // The handle is created under the key StringTable.GetString361() with no control
            // items. BuildModelRecord uses the same key, so later records match this handle.
            this.modelHandle = new m.ModelHandle(h.ApplicationHost.amt, StringTable.GetString361(), Array.Empty<A.ControlItem>());
        }

        private void CreateParametersForm()
        {
            this.textInputPanel = new TextInputPanel(this.commandContext, false, null, null, this.ViewModel, null);
            GridControl inputGrid;
            // Two rows: the text panel on top and the six-entry builder's control below.
            inputGrid = new GridControl() { RowCount = 2, ColumnCount = 1 };
            inputGrid.SetControl(0, 0, this.textInputPanel.GetGrid());
            a.ControlBuilder stiffenerBuilder;
            stiffenerBuilder = new a.ControlBuilder(new a.BuildContext(), A.Connections.ParameterBinder.a(), 6, A.Connections.ParameterBinder.C());
            // Each checkBindings.A call pairs a key string, a localized title, a parameter and a
            // boxed copy of the key, and assigns the matching binding field through ref. The six
            // fields from widthBinding to lengthBinding are set only after this line runs.
            stiffenerBuilder.A(new A.Connections.BindingEntry[] { this.checkBindings.A(StringTable.GetString64(), LocalizedStrings.GetStiffenerTitle, this.widthParameter, new A.BoxedValue(StringTable.GetString64()), ref this.widthBinding), this.checkBindings.A(StringTable.GetString111(), LocalizedStrings.GetEndPlateTitle, this.angleParameter, new A.BoxedValue(StringTable.GetString111()), ref this.angleBinding), this.checkBindings.A(StringTable.GetString168(), LocalizedStrings.GetExecutionTitle, this.spacingParameter, new A.BoxedValue(StringTable.GetString168()), ref this.spacingBinding), this.checkBindings.A(StringTable.GetString369(), LocalizedStrings.GetExecutionHint, this.thicknessParameter, new A.BoxedValue(StringTable.GetString369()), ref this.thicknessBinding), this.checkBindings.A(StringTable.GetString370(), LocalizedStrings.GetStiffenerHint, this.radiusParameter, new A.BoxedValue(StringTable.GetString370()), ref this.radiusBinding), this.checkBindings.A(StringTable.GetString371(), LocalizedStrings.GetEndPlateHint, this.lengthParameter, new A.BoxedValue(StringTable.GetString371()), ref this.lengthBinding) });
            inputGrid.SetControl(1, 0, stiffenerBuilder.A());
            FrameControl stiffenerFrame;
            stiffenerFrame = new FrameControl() { HeaderText = E.ResourceStrings.pQ() };
            stiffenerFrame.Children.Add(inputGrid);
            FrameControl repeatFrame;
            repeatFrame = new FrameControl() { HeaderText = E.ResourceStrings.on() };
            // Two repeat choices, Single and Double. Each uses one resource string for both of its
            // text arguments.
            List<m.ChoiceItem> repeatItems = new List<m.ChoiceItem>() { new m.ChoiceItem(RepeatMode.Single, E.ResourceStrings.OH(), E.ResourceStrings.OH()), new m.ChoiceItem(RepeatMode.Double, E.ResourceStrings.nY(), E.ResourceStrings.nY()) };
            this.repeatModePanel = new RadioPanel<RepeatMode>(repeatItems, System.Windows.Controls.Orientation.Horizontal, TFlex.Dialogs.HorizontalAlignment.Right);
            a.ControlBuilder offsetBuilder;
            offsetBuilder = new a.ControlBuilder(new a.BuildContext(), A.Connections.ParameterBinder.a(), 2, A.Connections.ParameterBinder.C());
            // The offset entries bind the parameters returned by OffsetParameter and
            // OffsetValueParameter, which assigns heightBinding and depthBinding.
            offsetBuilder.A(new A.Connections.BindingEntry[] { this.checkBindings.A(StringTable.GetString372(), LocalizedStrings.GetStiffenerTitle, this.OffsetParameter(), new A.BoxedValue(StringTable.GetString372()), ref this.heightBinding), this.checkBindings.A(StringTable.GetString373(), LocalizedStrings.GetEndPlateTitle, this.OffsetValueParameter(), new A.BoxedValue(StringTable.GetString373()), ref this.depthBinding) });
            GridControl repeatGrid;
            repeatGrid = new GridControl() { RowCount = 2, ColumnCount = 1 };
            repeatGrid.SetControl(0, 0, this.repeatModePanel.Grid);
            repeatGrid.SetControl(1, 0, offsetBuilder.A());
            repeatFrame.Children.Add(repeatGrid);
            // The stiffener frame is added before the repeat frame.
            this.parametersForm.Controls.Add(stiffenerFrame);
            this.parametersForm.Controls.Add(repeatFrame);
        }

        private void CreateOptionsGrid()
        {
            this.optionsGrid = new GridControl();
            this.optionsGrid.SetDimensions(2, 2);
            this.optionsGrid.SetAutoWidth(0);
            this.optionsGrid.SetAutoWidth(1);
            // Created with false and two nulls, the same arguments as the edge picker.
            this.shapePicker = new N.SelectionGroup<SheetShape>(false, null, null);
            List<m.ChoiceItem> shapeItems = new List<m.ChoiceItem>() { new m.ChoiceItem(SheetShape.FullSheet, Q.StiffenerImages.d(), E.ResourceStrings.op()), new m.ChoiceItem(SheetShape.PartialSheet, Q.StiffenerImages.D(), E.ResourceStrings.oP()), new m.ChoiceItem(SheetShape.Triangle, Q.StiffenerImages.c(), E.ResourceStrings.om()) };
            this.shapePicker.A(shapeItems);
            this.visibilityToggle = new ToggleControl() { Text = E.ResourceStrings.NI(), Type = TFlex.Dialogs.ToggleControlType.Default };
            this.shapeFrame = new FrameControl() { HeaderText = E.ResourceStrings.od() };
            GridControl shapeGrid;
            shapeGrid = new GridControl() { RowCount = 2, ColumnCount = 1 };
            shapeGrid.SetControl(0, 0, this.shapePicker.B());
            shapeGrid.SetControl(1, 0, this.visibilityToggle);
            this.shapeFrame.Children.Add(shapeGrid);
            this.edgePicker = new N.SelectionGroup<EdgeTreatment>(false, null, null);
            List<m.ChoiceItem> edgeItems = new List<m.ChoiceItem>() { new m.ChoiceItem(EdgeTreatment.Chamfer, Q.StiffenerImages.B(), E.ResourceStrings.on()), new m.ChoiceItem(EdgeTreatment.Drilled, Q.StiffenerImages.b(), E.ResourceStrings.oO()), new m.ChoiceItem(EdgeTreatment.Rounded, Q.StiffenerImages.C(), E.ResourceStrings.oo()) };
            this.edgePicker.A(edgeItems);
            this.edgeFrame = new FrameControl() { HeaderText = E.ResourceStrings.No() };
            GridControl edgeGrid;
            edgeGrid = new GridControl() { RowCount = 2, ColumnCount = 1 };
            edgeGrid.SetControl(0, 0, this.edgePicker.B());
            // Two switch choices, Enabled and Disabled. BuildModelRecord turns the selected value
            // into one of two strings.
            List<m.ChoiceItem> switchItems = new List<m.ChoiceItem>() { new m.ChoiceItem(Switch.Enabled, E.ResourceStrings.oN(), E.ResourceStrings.oN()), new m.ChoiceItem(Switch.Disabled, E.ResourceStrings.oM(), E.ResourceStrings.oM()) };
            this.switchPanel = new RadioPanel<Switch>(switchItems, System.Windows.Controls.Orientation.Horizontal, TFlex.Dialogs.HorizontalAlignment.Right);
            edgeGrid.SetControl(1, 0, this.switchPanel.Grid);
            this.edgeFrame.Children.Add(edgeGrid);
            this.optionsGrid.SetControl(0, 0, this.shapeFrame);
            this.optionsGrid.SetControl(0, 1, this.edgeFrame);
        }

        private void CreateSelectionTracker()
        {
            this.selectionTracker = new A.IconMenuItem(UiStrings.StringResource03, null, true, 0.0);
        }

        private void FillForms()
        {
            // The selection form holds the tracker's control. The settings form holds the
            // preview's control above the options grid.
            this.selectionForm.Controls.Add(((A.ISelectionHost<ModelObject[]>)this.selectionTracker).a());
            this.settingsForm.Controls.Add(this.modelHandle.A());
            this.settingsForm.Controls.Add(this.optionsGrid);
        }

        private void AppendForms()
        {
            this.AppendForm(this.selectionForm);
            this.AppendForm(this.settingsForm);
            this.AppendForm(this.parametersForm);
        }

        /// <summary>
        /// The three tracker events go to handlers that forward into the delegate fields. The
        /// pickers, toggle and radio panels go to handlers that write into the view model.
        /// </summary>
        private void SubscribeEvents()
        {
            ((A.ISelectionHost<ModelObject[]>)this.selectionTracker).A(new EventHandler<a.DetailsEventArgs>(this.OnDetailsRequested));
            ((A.ISelectionHost<ModelObject[]>)this.selectionTracker).A(new EventHandler<a.SelectionChangedEventArgs>(this.OnSelectionChanged));
            ((A.ISelectionHost<ModelObject[]>)this.selectionTracker).A(new EventHandler<A.Connections.ChangeEventArgs>(this.OnSelectionTrackerChanged));
            this.shapePicker.A(new EventHandler<object>(this.OnShapeChanged));
            this.edgePicker.A(new EventHandler<object>(this.OnEdgeTreatmentChanged));
            this.visibilityToggle.CheckedChanged += new EventHandler<CheckedChangedEventArgs>(this.OnToggleChanged);
            this.switchPanel.Changed += new EventHandler<Switch>(this.OnSwitchChanged);
            this.repeatModePanel.Changed += new EventHandler<RepeatMode>(this.OnRepeatModeChanged);
            INotifyPropertyChanged notifier;
            notifier = this.ViewModel;
            // PropertyChanged is attached through the INotifyPropertyChanged interface only when
            // the view model is present.
            if ((notifier != null))
            {
                notifier.PropertyChanged += new PropertyChangedEventHandler(this.OnViewModelPropertyChanged);
            }
            this.ViewModel.AddCaptionChanged(new EventHandler<string>(this.OnCaptionChanged));
            this.ViewModel.AddTitleChanged(new EventHandler<string>(this.OnTitleChanged));
            // Runs last, after the bindings and controls it uses have been created.
            this.BindParameters();
        }

        /// <summary>
        /// Ignores notifications while suppressUpdates is set. Three property-name strings each
        /// select one targeted update, and any notification that gets past the guard then refreshes
        /// every control and the preview.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.suppressUpdates)
            {
                return;
            }
            if ((e.PropertyName == StringTable.GetString96()))
            {
                this.UpdateShapeDependentControls();
            }
            else if ((e.PropertyName == StringTable.GetString374()))
            {
                this.UpdateWidthBinding();
            }
            else if ((e.PropertyName == StringTable.GetString375()))
            {
                this.UpdateHeightBindings();
            }
            this.RefreshFromModel();
            this.UpdatePreview();
        }

        /// <summary>
        /// Packs five view-model values under the preview key. Edge treatment and sheet shape
        /// become text through c.TextFormatter.A. The switch becomes one of two strings. Repeat
        /// mode and the label flag become 1.0 or 0.0. For example, Double with the label on gives
        /// 1.0 and 1.0, and Single with the label off gives 0.0 and 0.0.
        /// </summary>
        private A.ModelRecord BuildModelRecord()
        {
            string edgeTreatment;
            edgeTreatment = c.TextFormatter.A<EdgeTreatment>(this.ViewModel.IsVisible());
            string sheetShape;
            sheetShape = c.TextFormatter.A<SheetShape>(this.ViewModel.SelectedRecords());
            string switchValue;
            switchValue = ((this.ViewModel.GetGuid() == Switch.Enabled) ? StringTable.GetString376() : StringTable.GetString377());
            int isDouble;
            isDouble = ((this.ViewModel.IsLocked() == RepeatMode.Double) ? 1 : 0);
            int isLabelled;
            isLabelled = (this.ViewModel.Label() ? 1 : 0);
            return new A.ModelRecord(StringTable.GetString361(), new A.ControlItem[] { new A.ControlItem(StringTable.GetString378(), edgeTreatment), new A.ControlItem(StringTable.GetString379(), sheetShape), new A.ControlItem(StringTable.GetString380(), switchValue), new A.ControlItem(StringTable.GetString381(), ((double)(isDouble))), new A.ControlItem(StringTable.GetString382(), ((double)(isLabelled))) });
        }

        /// <summary>
        /// Does nothing while no preview handle exists. Otherwise it builds a new record from the
        /// current view-model state on every call.
        /// </summary>
        private void UpdatePreview()
        {
            if ((this.modelHandle == null))
            {
                return;
            }
            A.ModelRecord record;
            record = this.BuildModelRecord();
            this.modelHandle.A(record);
        }

        /// <summary>
        /// Applies the shape rules. FullSheet disables both the toggle and the repeat panel and
        /// passes false for the width binding. PartialSheet enables both and passes whether the
        /// repeat mode is Single. Triangle disables the toggle, enables the panel and passes the
        /// Single test. For example, Triangle with Double passes false. Any other shape changes
        /// nothing, and the early returns still run the finally block.
        /// </summary>
        private void UpdateShapeDependentControls()
        {
            this.suppressUpdates = true;
            try
            {
                if ((this.ViewModel.SelectedRecords() == SheetShape.FullSheet))
                {
                    this.visibilityToggle.IsEnabled = false;
                    this.repeatModePanel.Grid.IsEnabled = false;
                    this.checkBindings.a(this.widthBinding, false);
                    return;
                }
                if ((this.ViewModel.SelectedRecords() == SheetShape.PartialSheet))
                {
                    this.visibilityToggle.IsEnabled = true;
                    this.repeatModePanel.Grid.IsEnabled = true;
                    bool isSingle;
                    isSingle = (this.ViewModel.IsLocked() == RepeatMode.Single);
                    this.checkBindings.a(this.widthBinding, isSingle);
                    return;
                }
                if ((this.ViewModel.SelectedRecords() == SheetShape.Triangle))
                {
                    this.visibilityToggle.IsEnabled = false;
                    this.repeatModePanel.Grid.IsEnabled = true;
                    bool isSingle;
                    isSingle = (this.ViewModel.IsLocked() == RepeatMode.Single);
                    this.checkBindings.a(this.widthBinding, isSingle);
                }
            }
            finally
            {
                this.suppressUpdates = false;
            }
        }

        /// <summary>
        /// The width rule without the toggle and panel changes: FullSheet always passes false, and
        /// every other shape passes true only when the repeat mode is Single.
        /// </summary>
        private void UpdateWidthBinding()
        {
            this.suppressUpdates = true;
            try
            {
                if ((this.ViewModel.SelectedRecords() == SheetShape.FullSheet))
                {
                    this.checkBindings.a(this.widthBinding, false);
                    return;
                }
                bool isSingle;
                isSingle = (this.ViewModel.IsLocked() == RepeatMode.Single);
                this.checkBindings.a(this.widthBinding, isSingle);
            }
            finally
            {
                this.suppressUpdates = false;
            }
        }

        /// <summary>
        /// Height and depth get the same value. It is true only for PartialSheet with Label() true,
        /// so PartialSheet with the label off, or any other shape, passes false to both.
        /// </summary>
        private void UpdateHeightBindings()
        {
            bool isEnabled;
            isEnabled = ((this.ViewModel.SelectedRecords() == SheetShape.PartialSheet) && this.ViewModel.Label());
            this.checkBindings.a(this.heightBinding, isEnabled);
            this.checkBindings.a(this.depthBinding, isEnabled);
        }

        /// <summary>
        /// Pairs each binding with a setter that forwards its number to the view model. All eight
        /// bindings must already be assigned.
        /// </summary>
        private void BindParameters()
        {
            this.BindParameter(this.widthBinding, new System.Action<double>(this.SetWidth));
            this.BindParameter(this.angleBinding, new System.Action<double>(this.SetAngle));
            this.BindParameter(this.spacingBinding, new System.Action<double>(this.SetSpacing));
            this.BindParameter(this.thicknessBinding, new System.Action<double>(this.SetThickness));
            this.BindParameter(this.radiusBinding, new System.Action<double>(this.SetRadius));
            this.BindParameter(this.lengthBinding, new System.Action<double>(this.SetLength));
            this.BindParameter(this.heightBinding, new System.Action<double>(this.SetHeight));
            this.BindParameter(this.depthBinding, new System.Action<double>(this.SetDepth));
        }

        /// <summary>
        /// The lambdas capture binding and setValue separately for each call. The first handler
        /// pushes binding.K() unless suppressing, and the second calls binding.G(). The third sets
        /// suppressUpdates around setValue(e.Value), so the view-model notifications it raises
        /// return early in OnViewModelPropertyChanged instead of refreshing in the middle of the
        /// edit.
        /// </summary>
        private void BindParameter(a.ParameterBinding2 binding, System.Action<double> setValue)
        {
            binding.a(false);
            binding.C(new EventHandler((o, e) => {
            if ((this.suppressUpdates))
            {
                return;
            }
            setValue(binding.K());
    }));
            binding.B(new EventHandler((o, e) => {
                binding.G();
    }));
            binding.A(new EventHandler<TFlex.Dialogs.ValueChangedEventArgs>((o, e) => {
            if ((this.suppressUpdates))
            {
                return;
            }
            this.suppressUpdates = true;
            setValue(e.Value);
            this.suppressUpdates = false;
    }));
        }

        /// <summary>
        /// The value arrives as object. Anything that is not a SheetShape, including null, is
        /// ignored.
        /// </summary>
        private void OnShapeChanged(object sender, object value)
        {
            if ((this.suppressUpdates))
            {
                return;
            }
            if ((value is SheetShape))
            {
                SheetShape shape;
                shape = ((SheetShape)(value));
                this.ViewModel.SetState(shape);
            }
        }

        /// <summary>
        /// Same as OnShapeChanged, for EdgeTreatment values, which are written through SetMode.
        /// </summary>
        private void OnEdgeTreatmentChanged(object sender, object value)
        {
            if ((this.suppressUpdates))
            {
                return;
            }
            if ((value is EdgeTreatment))
            {
                EdgeTreatment treatment;
                treatment = ((EdgeTreatment)(value));
                this.ViewModel.SetMode(treatment);
            }
        }

        /// <summary>
        /// Only CheckState.Checked maps to true. Every other state writes false.
        /// </summary>
        private void OnToggleChanged(object sender, CheckedChangedEventArgs e)
        {
            if ((this.suppressUpdates))
            {
                return;
            }
            this.ViewModel.IsVisible((e.Arg == TFlex.Dialogs.CheckState.Checked));
        }

        private void OnSwitchChanged(object sender, Switch value)
        {
            if ((this.suppressUpdates))
            {
                return;
            }
            this.ViewModel.SetPlan(value);
        }

        private void OnRepeatModeChanged(object sender, RepeatMode value)
        {
            if ((this.suppressUpdates))
            {
                return;
            }
            this.ViewModel.SetKind(value);
        }

        /// <summary>
        /// Returns if a refresh or edit is already in progress, which stops nested notifications
        /// from recursing. modelSource.Refresh runs first so that the later getters read current
        /// values. Parameter values are written before AssignParameters hands them over, the enable
        /// rules follow, and the preview is built last. The finally block clears the flag even when
        /// a step throws.
        /// </summary>
        public void RefreshFromModel()
        {
            if ((this.suppressUpdates))
            {
                return;
            }
            this.suppressUpdates = true;
            try
            {
                this.modelSource.Refresh();
                // A null text panel is skipped by ?. and the rest of the refresh continues.
                this.textInputPanel?.UpdateValues(this.ViewModel.Title(), this.ViewModel.Caption());
                this.UpdatePickers();
                this.UpdateToggle();
                this.UpdateRadioPanels();
                this.UpdateParameterValues();
                this.AssignParameters();
                this.UpdateShapeDependentControls();
                this.UpdateWidthBinding();
                this.UpdateHeightBindings();
                this.UpdatePreview();
            }
            finally
            {
                this.suppressUpdates = false;
            }
        }

        /// <summary>
        /// Uses the same getters as BuildModelRecord, so the pickers and the preview show the same
        /// shape and edge treatment.
        /// </summary>
        private void UpdatePickers()
        {
            this.shapePicker.A(this.ViewModel.SelectedRecords());
            this.edgePicker.A(this.ViewModel.IsVisible());
        }

        private void UpdateToggle()
        {
            this.visibilityToggle.IsChecked = this.ViewModel.Label();
        }

        private void UpdateRadioPanels()
        {
            this.switchPanel.HasValue(this.ViewModel.GetGuid());
            this.repeatModePanel.HasValue(this.ViewModel.IsLocked());
        }

        /// <summary>
        /// Each parameter is read from its own view-model getter. These are the objects bound in
        /// CreateParametersForm.
        /// </summary>
        private void UpdateParameterValues()
        {
            this.widthParameter.Value = this.ViewModel.Height();
            this.angleParameter.Value = this.ViewModel.IsDefaultState();
            this.spacingParameter.Value = this.ViewModel.Keywords();
            this.thicknessParameter.Value = this.ViewModel.Synonyms();
            this.radiusParameter.Value = this.ViewModel.Layout();
            this.lengthParameter.Value = this.ViewModel.Info();
            this.heightParameter.Value = this.ViewModel.State();
            this.depthParameter.Value = this.ViewModel.Aliases();
        }

        /// <summary>
        /// Hands the same parameter objects back to their bindings on every refresh, after their
        /// values have been updated.
        /// </summary>
        private void AssignParameters()
        {
            this.widthBinding.A(this.widthParameter);
            this.angleBinding.A(this.angleParameter);
            this.spacingBinding.A(this.spacingParameter);
            this.thicknessBinding.A(this.thicknessParameter);
            this.radiusBinding.A(this.radiusParameter);
            this.lengthBinding.A(this.lengthParameter);
            this.heightBinding.A(this.heightParameter);
            this.depthBinding.A(this.depthParameter);
        }

        /// <summary>
        /// When modelSource.IsVisible() is true, the face's object is added to the current
        /// selection, and a record is added only if selectionHost.A accepts the object. Otherwise
        /// the selection is emptied first. For example, with two objects selected, the loop runs
        /// twice, dropping each object and its records, before the new object is offered.
        /// </summary>
        public void OnModelFaceSelected(J.ConnectionEnd connectionEnd, ModelObject modelObject, ModelFace modelFace)
        {
            A.ISelectionHost<ModelObject[]> selectionHost = ((A.ISelectionHost<ModelObject[]>)this.selectionTracker);
            if (this.modelSource.IsVisible())
            {
                if (selectionHost.A(H.ModelObjectConverter.A((ModelObject)connectionEnd.l())))
                {
                    this.ViewModel.AddRecord(new RodConnectionGroupedRecord(connectionEnd, modelObject, modelFace));
                }
                return;
            }
            // Repeats while the first entry of selectionHost.A() is non-null. Each pass passes
            // that entry to selectionHost.a and removes every record whose ModelObject matches it.
            while ((selectionHost.A().FirstOrDefault() != null))
            {
                ModelObject removed = selectionHost.A().First();
                selectionHost.a(removed);
                this.modelSource.Records().RemoveAll(record => this.IsRecordOf(record, removed));
            }
            if (selectionHost.A(H.ModelObjectConverter.A((ModelObject)connectionEnd.l())))
            {
                this.ViewModel.AddRecord(new RodConnectionGroupedRecord(connectionEnd, modelObject, modelFace));
            }
        }

        /// <summary>
        /// Forwards the tracker's event to handlers added through AddDetailsRequested. Nothing
        /// happens when none are registered.
        /// </summary>
        private void OnDetailsRequested(object sender, a.DetailsEventArgs e)
        {
            if ((this.detailsRequested != null))
            {
                this.detailsRequested(sender, e);
            }
        }

        private void OnSelectionChanged(object sender, a.SelectionChangedEventArgs e)
        {
            if ((this.selectionChanged != null))
            {
                this.selectionChanged(sender, e);
            }
        }

        /// <summary>
        /// Forwards to the handlers in refreshed, passing the ChangeEventArgs as the EventArgs
        /// argument.
        /// </summary>
        private void OnSelectionTrackerChanged(object sender, A.Connections.ChangeEventArgs e)
        {
            if ((this.refreshed != null))
            {
                this.refreshed(sender, e);
            }
        }

        /// <summary>
        /// A caption change triggers a full refresh, which also pushes the caption into the text
        /// panel.
        /// </summary>
        private void OnCaptionChanged(object sender, string value)
        {
            this.RefreshFromModel();
        }

        private void OnTitleChanged(object sender, string value)
        {
            this.RefreshFromModel();
        }

        /// <summary>
        /// The eight setters are thin forwarders that BindParameters passes to the bindings. Each
        /// writes one view-model value.
        /// </summary>
        private void SetWidth(double value)
        {
            this.ViewModel.Width(value);
        }

        private void SetAngle(double value)
        {
            this.ViewModel.Angle(value);
        }

        private void SetSpacing(double value)
        {
            this.ViewModel.SetSpacing(value);
        }

        private void SetThickness(double value)
        {
            this.ViewModel.SetThickness(value);
        }

        private void SetRadius(double value)
        {
            this.ViewModel.SetRadius(value);
        }

        private void SetLength(double value)
        {
            this.ViewModel.SetLength(value);
        }

        private void SetHeight(double value)
        {
            this.ViewModel.Height(value);
        }

        private void SetDepth(double value)
        {
            this.ViewModel.SetDepth(value);
        }

        /// <summary>
        /// Compares with ==. OnModelFaceSelected uses it to drop the records that belong to a
        /// deselected object.
        /// </summary>
        private bool IsRecordOf(RodConnectionGroupedRecord record, ModelObject modelObject)
        {
            return (record.ModelObject == modelObject);
        }
    }
}
