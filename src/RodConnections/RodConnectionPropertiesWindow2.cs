/*
 * Builds a three-form properties window for a rod connection: rod selection, connection type, and
 * connection parameters. The constructor runs a fixed sequence: create the forms, create the
 * controls, fill and append the forms, subscribe to events, then copy the view model's current
 * values into the controls. Control handlers write user edits into the view model, and view-model
 * caption and title changes flow back through UpdateControls and RefreshPrimaryPanel. Every
 * handler shares the suppressUpdates flag, so values written while the controls are being
 * synchronised do not loop back into the view model. Events from the two rod selectors are
 * re-raised unchanged as this window's public events.
 */
namespace RodConnections {
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using TFlex.Command;
    using TFlex.Model;
    using TFlex.Model.Model3D.Geometry;
    using NLog;

    /// <summary>
    /// Задать параметры соединения
    /// </summary>
    public class RodConnectionPropertiesWindow2 : PropertiesWindow {
        /// <summary>
        /// CreateModelHandle and OnCategoryChanged both build their record under this one key, so a
        /// category change refreshes the same entry instead of adding a second one.
        /// </summary>
        private static readonly string recordKey = App.Strings.StringTable.GetString383 ();
        private TFlex.Dialogs.ControlsWindowForm selectionForm;
        private TFlex.Dialogs.ControlsWindowForm typeForm;
        private TFlex.Dialogs.ControlsWindowForm parametersForm;
        private ParameterDialogs.TypeFilterPanel typeFilterPanel;
        private ImagePairSelector sideSelector;
        private TFlex.Dialogs.GridControl sideGrid;
        private NumericParameterControl numericControl;
        private TFlex.Dialogs.TabControl tabControl;
        private ParameterDialogs.BasicParameterPanel basicPanel;
        private ParameterDialogs.PrimaryParameterPanel primaryPanel;
        private m.ModelHandle modelHandle;
        /// <summary>
        /// Resolves to null if host is not a SectionViewModel; the constructor always assigns one,
        /// so every member that uses ViewModel relies on that.
        /// </summary>
        private RodConnectionCommands.SectionViewModel ViewModel => host as RodConnectionCommands.SectionViewModel;
        protected readonly c.ServiceContainer context;
        protected readonly A.Connections.ParameterBinder eventRegistry;
        protected readonly ILogger logger;
        protected readonly ParameterDialogs.RodViewModelBase host;
        /// <summary>
        /// Set while the window is pushing values into its own controls. Handlers that check it
        /// return early so control events raised by that synchronisation are ignored.
        /// </summary>
        protected bool suppressUpdates;
        protected A.IconMenuItem firstRodSelector;
        protected A.IconMenuItem secondRodSelector;

        public event System.EventHandler FirstObjectChanged;

        public event System.EventHandler SecondObjectChanged;

        public event System.EventHandler<a.SelectionChangedEventArgs> FirstSelectionChanged;

        public event System.EventHandler<a.SelectionChangedEventArgs> SecondSelectionChanged;

        public event System.EventHandler<a.SelectionChangedEventArgs> ObjectsValidated;

        public event System.EventHandler<a.DetailsEventArgs> FirstDetailsRequested;

        public event System.EventHandler<a.DetailsEventArgs> SecondDetailsRequested;

        // The objects removed from the two lists under the joint command's names (its handlers drop those objects' records).
        public event System.EventHandler<a.SelectionChangedEventArgs> SelectedObjectChangedFirstList
        {
            // The handler is wrapped as a delegate over value.Invoke. Two such wrappers of the
            // same handler compare equal, so passing the same handler to remove detaches it again.
            add => FirstDetailsRequested += value.Invoke;
            remove => FirstDetailsRequested -= value.Invoke;
        }

        public event System.EventHandler<a.SelectionChangedEventArgs> SelectedObjectChangedSecondList
        {
            add => SecondDetailsRequested += value.Invoke;
            remove => SecondDetailsRequested -= value.Invoke;
        }

        /// <summary>
        /// The order matters. host must be set before CreateControls, because the controls read
        /// ViewModel. eventRegistry must exist before CreateTabs passes it to both panels.
        /// SubscribeEvents needs every control created. UpdateControls runs last so the controls
        /// start from the view model's values.
        /// </summary>
        public RodConnectionPropertiesWindow2 ( c.ServiceContainer context, ILogger logger, RodConnectionCommands.SectionViewModel viewModel) {
            this.context = context;
            this.logger = logger;
            host = viewModel;
            // Shared by both parameter panels. SubscribeEvents later walks its Bindings keys to
            // attach OnParameterChanged.
            eventRegistry = new A.Connections.ParameterBinder (null, null, null);
            CreateForms ();
            CreateControls ();
            FillForms ();
            AppendForms ();
            SubscribeEvents ();
            UpdateControls ();
        }

        private void CreateForms () {
            selectionForm = new TFlex.Dialogs.ControlsWindowForm () {
                Caption = UiStrings.StringResource13,
            };
            typeForm = new TFlex.Dialogs.ControlsWindowForm () {
                Caption = UiStrings.StringResource05,
            };
            parametersForm = new TFlex.Dialogs.ControlsWindowForm () {
                Caption = UiStrings.StringResource12,
            };
        }

        private void CreateControls () {
            CreateSelectors ();
            CreateTypeFilter ();
            CreateSideSelector ();
            CreateSideGrid ();
            CreateNumericControl ();
            CreateTabs ();
            CreateModelHandle ();
        }

        private void CreateModelHandle () {
            // Created with no items, then immediately given one record showing the view model's
            // current category formatted as text.
            modelHandle = new m.ModelHandle (h.ApplicationHost.Instance, string.Empty, System.Array.Empty<A.ControlItem> ());
            modelHandle.Update (new A.ModelRecord (recordKey, new A.ControlItem[] {
                new A.ControlItem (App.Strings.StringTable.GetString384 (), global::c.TextFormatter.Format<ParameterDialogs.Category> (ViewModel.Width())),
            }));
        }

        private void CreateTypeFilter () {
            // The filter offers only GroupA and GroupB, and the next step preselects whatever
            // ViewModel.Width() returns.
            var categories = new System.Collections.Generic.HashSet<ParameterDialogs.Category> {
                ParameterDialogs.Category.GroupA,
                ParameterDialogs.Category.GroupB,
            };
            typeFilterPanel = new ParameterDialogs.TypeFilterPanel (categories);
            typeFilterPanel.SelectType (ViewModel.Width());
        }

        private void CreateSideSelector () {
            sideSelector = new ImagePairSelector (Q.ParameterResources.FirstImage, Q.ParameterResources.SecondImage);
            sideSelector.Select (ViewModel.Angle());
        }

        private void CreateSideGrid () {
            sideGrid = new TFlex.Dialogs.GridControl ();
            // A single-cell grid with auto width on column 0, holding the side selector's image
            // grid. FillForms wraps it in a captioned frame.
            sideGrid.SetDimensions (1, 1);
            sideGrid.SetAutoWidth (0);
            sideGrid.SetControl (0, 0, (TFlex.Dialogs.BaseControl)sideSelector.GetGrid ());
        }

        private void CreateSelectors () {
            firstRodSelector = new A.IconMenuItem (UiStrings.StringResource03, null, true, 0d);
            secondRodSelector = new A.IconMenuItem (UiStrings.StringResource25, null, true, 0d);
        }

        private void CreateNumericControl () {
            string caption = UiStrings.StringResource01;
            const bool option = false;
            numericControl = new NumericParameterControl (caption, option);
        }

        private void CreateTabs () {
            tabControl = new TFlex.Dialogs.TabControl ();
            basicPanel = new ParameterDialogs.BasicParameterPanel (context, eventRegistry, ViewModel);
            basicPanel.InitializeView ();
            primaryPanel = new ParameterDialogs.PrimaryParameterPanel (eventRegistry, ViewModel);
            ((DialogPageBase)primaryPanel).BuildLayout ();
            // Tab order is fixed: the basic panel's active tab first, then the primary panel's
            // tab.
            tabControl.Tabs.Add (basicPanel.GetActiveTab ());
            tabControl.Tabs.Add (primaryPanel.Tab);
        }

        private void FillForms () {
            // The selectors are added through their ISelectionHost view. SubscribeEvents uses the
            // same cast to reach their events.
            selectionForm.Controls.Add (((A.ISelectionHost<ModelObject[]>)firstRodSelector).GetControl ());
            selectionForm.Controls.Add (((A.ISelectionHost<ModelObject[]>)secondRodSelector).GetControl ());
            typeForm.Controls.Add (modelHandle.GetControl ());
            typeForm.Controls.Add ((TFlex.Dialogs.BaseControl)typeFilterPanel.Grid());
            var sideFrame = new TFlex.Dialogs.FrameControl () {
                HeaderText = global::E.ResourceStrings.SideHeader,
            };
            sideFrame.Children.Add ((TFlex.Dialogs.BaseControl)sideGrid);
            parametersForm.Controls.Add ((TFlex.Dialogs.BaseControl)sideFrame);
            parametersForm.Controls.Add ((TFlex.Dialogs.BaseControl)numericControl.GetGrid ());
            parametersForm.Controls.Add ((TFlex.Dialogs.BaseControl)tabControl);
        }

        /// <summary>
        /// Forms are appended in this order: selection, type, parameters.
        /// </summary>
        private void AppendForms () {
            AppendForm (selectionForm);
            AppendForm (typeForm);
            AppendForm (parametersForm);
        }

        private void SubscribeEvents () {
            ((A.ISelectionHost<ModelObject[]>)firstRodSelector).DetailsRequested += OnFirstDetailsRequested;
            ((A.ISelectionHost<ModelObject[]>)firstRodSelector).SelectionChanged += OnFirstSelectionChanged;
            ((A.ISelectionHost<ModelObject[]>)firstRodSelector).Changed += OnFirstObjectChanged;
            ((A.ISelectionHost<ModelObject[]>)secondRodSelector).DetailsRequested += OnSecondDetailsRequested;
            ((A.ISelectionHost<ModelObject[]>)secondRodSelector).SelectionChanged += OnSecondSelectionChanged;
            ((A.ISelectionHost<ModelObject[]>)secondRodSelector).Changed += OnSecondObjectChanged;
            typeFilterPanel.SelectionChanged += OnCategoryChanged;
            sideSelector.SelectionChanged += OnSideChanged;
            numericControl.ChangesApplied += OnChangesApplied;
            numericControl.ValueChanged += OnNumericValueChanged;
            // Only ParameterBinding2 keys get a handler; any other binding type in the registry is
            // skipped. Each matched binding has auto-update turned off and reports its edits
            // through OnParameterChanged.
            var bindings = eventRegistry.Bindings.Keys.OfType<a.ParameterBinding2> ();
            foreach ( a.ParameterBinding2 binding in bindings ) {
                binding.SetAutoUpdate (false);
                binding.ValueChanged += OnParameterChanged;
            }
            ViewModel.CaptionChanged += OnCaptionChanged;
            ViewModel.TitleChanged += OnTitleChanged;
        }

        /// <summary>
        /// Starts from Clone() of ViewModel.Height() and overwrites only the fields the panels
        /// supply, then hands the result to ViewModel.Profile. For example, if the basic panel's
        /// first parameter is 40, Height becomes 40, while fields no panel sets, such as Tolerance,
        /// keep their cloned values.
        /// </summary>
        private void OnParameterChanged (object sender, System.EventArgs e) {
            if ( suppressUpdates )
                return;
            ViewSettings settings = ViewModel.Height().Clone ();
            if ( basicPanel != null ) {
                settings.Height = basicPanel.FirstParameter().Value;
                settings.Length = basicPanel.SecondParameter().Value;
                settings.Depth = basicPanel.ThirdParameter().Value;
            }
            if ( primaryPanel != null ) {
                settings.StartOffset = primaryPanel.BuildLayout().Value;
                settings.EndOffset = primaryPanel.SecondParameter().Value;
                settings.Spacing = primaryPanel.CreateRangeSettings().Value;
                settings.Clearance = primaryPanel.FourthParameter().Value;
                settings.Pitch = primaryPanel.FifthParameter().Value;
                settings.Radius = primaryPanel.SixthParameter().Value;
            }
            ViewModel.Profile(settings);
        }

        /// <summary>
        /// Writes the tolerance directly onto ViewModel.Height() with the flag raised, so handlers
        /// fired by that write return early. The controls are not re-synchronised here; that
        /// happens in OnChangesApplied.
        /// </summary>
        private void OnNumericValueChanged (object sender, TFlex.Dialogs.ValueChangedEventArgs e) {
            suppressUpdates = true;
            {
                ViewModel.Height().Tolerance = e.Value;
            }
            suppressUpdates = false;
        }

        /// <summary>
        /// Runs when the numeric control applies its changes, and re-reads every control from the
        /// view model.
        /// </summary>
        private void OnChangesApplied (object sender, TFlex.Dialogs.BaseEventArgs e) {
            if ( suppressUpdates )
                return;
            UpdateControls ();
        }

        private void OnSideChanged (object sender, ParameterDialogs.Side side) {
            if ( suppressUpdates )
                return;
            ViewModel.Scope(side);
        }

        private void OnCategoryChanged (object sender, ParameterDialogs.Category category) {
            if ( suppressUpdates )
                return;
            // Replaces the record under recordKey with the new category's text, then reports the
            // category to ViewModel.Status.
            modelHandle.Update (new A.ModelRecord (recordKey, new A.ControlItem[] {
                new A.ControlItem (App.Strings.StringTable.GetString384 (), global::c.TextFormatter.Format<ParameterDialogs.Category> (category)),
            }));
            ViewModel.Status(category);
        }

        private void RefreshPrimaryPanel () {
            primaryPanel?.SyncCheckBoxes ();
        }

        /// <summary>
        /// When ViewModel.IsVisible() is false, everything already selected is removed first, so
        /// the list holds only the new rod; otherwise the rod is appended. A record for the picked
        /// face is added only if TrySelect accepts the rod, and it is skipped when Records()
        /// returns null.
        /// </summary>
        public void OnFirstFacePicked (J.ConnectionEnd group, ModelObject element, ModelFace face) {
            var selector = (A.ISelectionHost<ModelObject[]>)firstRodSelector;
            if (!ViewModel.IsVisible()) {
                // GetSelected is read again on every pass because Deselect changes it. The loop
                // stops once the first entry is null or the list is empty.
                while (selector.GetSelected ().FirstOrDefault () != null) {
                    selector.Deselect (selector.GetSelected ().First ());
                }
            }

            if (selector.TrySelect (H.ModelObjectConverter.Convert ((ModelObject)group.GetRod ()))) {
                ViewModel.Records()?.Add (new RodConnectionGroupedRecord (group, element, face));
            }
        }

        /// <summary>
        /// Mirrors OnFirstFacePicked for the second list, but clearing depends on
        /// ViewModel.IsLocked() and records go to SelectedRecords().
        /// </summary>
        public void OnSecondFacePicked (J.ConnectionEnd group, ModelObject element, ModelFace face) {
            var selector = (A.ISelectionHost<ModelObject[]>)secondRodSelector;
            if (!ViewModel.IsLocked()) {
                while (selector.GetSelected ().FirstOrDefault () != null) {
                    selector.Deselect (selector.GetSelected ().First ());
                }
            }

            if (selector.TrySelect (H.ModelObjectConverter.Convert ((ModelObject)group.GetRod ()))) {
                ViewModel.SelectedRecords()?.Add (new RodConnectionGroupedRecord (group, element, face));
            }
        }

        /// <summary>
        /// Re-entrant calls return immediately, so a caption change raised during a synchronisation
        /// is ignored until the next call. ViewModel.Refresh runs first so every control reads
        /// refreshed values. Each control is null-checked.
        /// </summary>
        private void UpdateControls () {
            if ( suppressUpdates )
                return;
            suppressUpdates = true;
            ViewModel.Refresh ();
            typeFilterPanel?.SelectType (ViewModel.Width());
            sideSelector?.Select (ViewModel.Angle());
            // The numeric control receives a new Parameter wrapping the current tolerance.
            numericControl?.SetParameter (new TFlex.Model.Parameter (ViewModel.Height().Tolerance));
            basicPanel?.Refresh ();
            primaryPanel?.Refresh ();
            // Runs after primaryPanel.Refresh so the check boxes reflect the panel's refreshed
            // state.
            RefreshPrimaryPanel ();
            suppressUpdates = false;
        }

        /// <summary>
        /// The base class is disposed first and the model handle second, whatever the value of
        /// disposing.
        /// </summary>
        protected override void Dispose (bool disposing) {
            base.Dispose (disposing);
            modelHandle.Dispose ();
        }

        /// <summary>
        /// This relay and the five below pass the selector's own sender and arguments straight to
        /// the matching public event.
        /// </summary>
        private void OnFirstDetailsRequested (object sender, a.DetailsEventArgs e) {
            FirstDetailsRequested?.Invoke (sender, e);
        }

        private void OnFirstSelectionChanged (object sender, a.SelectionChangedEventArgs e) {
            FirstSelectionChanged?.Invoke (sender, e);
        }

        private void OnFirstObjectChanged (object sender, A.Connections.ChangeEventArgs e) {
            FirstObjectChanged?.Invoke (sender, e);
        }

        private void OnSecondDetailsRequested (object sender, a.DetailsEventArgs e) {
            SecondDetailsRequested?.Invoke (sender, e);
        }

        private void OnSecondSelectionChanged (object sender, a.SelectionChangedEventArgs e) {
            SecondSelectionChanged?.Invoke (sender, e);
        }

        private void OnSecondObjectChanged (object sender, A.Connections.ChangeEventArgs e) {
            SecondObjectChanged?.Invoke (sender, e);
        }

        /// <summary>
        /// A caption change re-synchronises all controls.
        /// </summary>
        private void OnCaptionChanged (object sender, System.EventArgs e) {
            UpdateControls ();
        }

        /// <summary>
        /// A title change re-syncs only the primary panel's check boxes.
        /// </summary>
        private void OnTitleChanged (object sender, System.EventArgs e) {
            RefreshPrimaryPanel ();
        }
    }
}
