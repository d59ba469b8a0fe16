/*
 * Four presenters that each build a ControlsWindowForm around one or more editor panels and
 * re-raise those panels' change notifications as their own events. MainPanelPresenter and
 * DocumentPanelPresenter read initial values from the model passed to the constructor. Assigning
 * Model later pushes the new model's values into the existing panels without rebuilding them.
 * ApplyChanges tells every panel to refresh, and RevertChanges calls a release method on most of
 * them. SinglePanelPresenter wraps a single check-state panel. ToggleGroupPresenter keeps three
 * toggles in a pattern where the most recently clicked one is the only unchecked one, and it uses
 * a reentrancy flag to suppress the events its own updates would cause.
 */
using System;
using System.Collections.Generic;
using App.Text.Railings;
using TFlex.Dialogs;
using App.Fragments;


namespace ParameterDialogs
{
    public class MainPanelPresenter
    {
        private ControlsWindowForm Form;
        private GridControl SpanSummaryOfRailingGridControl;
        private DimensionEditor SummaryControl;
        private PostsSettingsDialog FillingControl;
        private PostsModePanel H5mmHoleSpacingControl;
        private Railings.ParameterEditor StructH5mmHoleSpacingControl;
        /// <summary>
        /// The bound model; each panel below is fed from pieces of its GetSettings() result, both
        /// at construction and whenever Model is reassigned.
        /// </summary>
        private FragmentBuilder Summary;

        public event EventHandler ValueChanged;

        public event EventHandler LayoutChanged;

        public event EventHandler Applied;

        public event EventHandler Cancelled;

        public ControlsWindowForm ControlWindow
        {
            get { return Form; }
            set { Form = value; }
        }

        public FragmentBuilder Model
        {
            get { return Summary; }
            set
            {
                Summary = value;

                // The panels and their event subscriptions are created once in InitializeControls;
                // this setter only hands them data from the new model, which must be non-null
                // because it is dereferenced immediately.
                SummaryControl.Dimension = Summary.GetSettings().F().C();
                FillingControl.Model = Summary.GetSettings().k();
                H5mmHoleSpacingControl.SetModel(Summary.GetSettings().F().b());
                StructH5mmHoleSpacingControl.SetDocument(Summary.GetSettings().F().A());
                StructH5mmHoleSpacingControl.SetOptions(Summary.GetSettings().F().B());
            }
        }

        public GridControl Grid
        {
            get { return SpanSummaryOfRailingGridControl; }
            set { SpanSummaryOfRailingGridControl = value; }
        }

        public MainPanelPresenter(FragmentBuilder model)
        {
            Summary = model;
            // Summary must be set before this call, because InitializeControls reads every panel's
            // starting values from it.
            InitializeControls();
        }

        //-------------------------
        void InitializeControls()
        {
            Form = new ControlsWindowForm();
            Form.Caption = Localization.Resources2.Es();

            // The grid is created with 4 and 1 as its size arguments, matching the four cells
            // (0..3, 0) filled below, one panel per row.
            SpanSummaryOfRailingGridControl = new GridControl(StringTable.GetString324(), 4, 1);

            SummaryControl = new DimensionEditor(
                Summary.GetSettings().F().C(),
                Summary.GetSettings().F().d(),
                Summary.GetSettings().F().D(),
                Summary.GetSettings().ckY);

            // SummaryControl.Changed, FillingControl.Changed, H5mmHoleSpacingControl.Changed and
            // StructH5mmHoleSpacingControl.Applied all end up raising ValueChanged.
            SummaryControl.Changed += new EventHandler(RailingParametersChanged);

            FillingControl = new PostsSettingsDialog(Summary.GetSettings().k(), null);

            FillingControl.Changed += new EventHandler(RailingParametersChanged);

            // FillingControl.ControlChanged is routed to Cancelled, not ValueChanged; go by this
            // wiring rather than by the handler's name.
            FillingControl.ControlChanged += new EventHandler(SummaryControl_OnAlignVerticaly4mmGridsixerClicked);

            H5mmHoleSpacingControl = new PostsModePanel(Summary.GetSettings().F().b(), Summary.GetSettings().F().c());

            H5mmHoleSpacingControl.Changed += new EventHandler(this.OnSpanRailingSummaryGridChanged);

            StructH5mmHoleSpacingControl = new Railings.ParameterEditor(Summary.GetSettings().F().A(), Summary.GetSettings().F().B());

            // StructH5mmHoleSpacingControl.Changed is the only source of LayoutChanged.
            StructH5mmHoleSpacingControl.Changed += new EventHandler(this.FillingControl_OnChanged4mmGridControlChanged);

            StructH5mmHoleSpacingControl.Applied += new EventHandler(this.StructH5mmHoleSpacingControl_OnComboBoxTextChanged);

            //
            // SpanSummaryOfRailingGridControl
            //
            SpanSummaryOfRailingGridControl.SetControl(0, 0, SummaryControl.OuterGrid);
            SpanSummaryOfRailingGridControl.SetControl(1, 0, FillingControl.RootGrid);
            SpanSummaryOfRailingGridControl.SetControl(2, 0, H5mmHoleSpacingControl.GetRootGrid());
            SpanSummaryOfRailingGridControl.SetControl(3, 0, StructH5mmHoleSpacingControl.GetContentGrid());

            Form.Controls.Add(SpanSummaryOfRailingGridControl);
        }

        /// <summary>
        /// Only the third and fourth panels have their visibility switched; the dimension and
        /// posts-settings panels stay shown either way.
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            H5mmHoleSpacingControl.SetIsVisible(enabled);
            StructH5mmHoleSpacingControl.SetVisible(enabled);
        }

        private void SummaryControl_OnAlignVerticaly4mmGridsixerClicked(object sender, EventArgs args)
        {
            // The delegate is copied to a local before the null-conditional call, so a handler
            // removed in between cannot cause a null invocation; the other forwarders use the same
            // pattern.
            EventHandler eventHandler = Cancelled;
            eventHandler?.Invoke(sender, args);
        }

        private void RailingParametersChanged(object sender, EventArgs args)
        {
            EventHandler eventHandler = ValueChanged;
            eventHandler?.Invoke(sender, args);
        }

        private void StructH5mmHoleSpacingControl_OnComboBoxTextChanged(object sender, EventArgs args)
        {
            EventHandler eventHandler = ValueChanged;
            eventHandler?.Invoke(sender, args);
        }

        private void OnSpanRailingSummaryGridChanged(object sender, EventArgs args)
        {
            EventHandler eventHandler = ValueChanged;
            eventHandler?.Invoke(sender, args);

        }

        private void FillingControl_OnChanged4mmGridControlChanged(object sender, EventArgs args)
        {
            EventHandler eventHandler = LayoutChanged;
            eventHandler?.Invoke(sender, args);
        }

        /// <summary>
        /// Refreshes the panels in the same order they sit in the grid, one call per panel.
        /// </summary>
        public void ApplyChanges()
        {
            SummaryControl.Refresh();
            FillingControl.RefreshFromModel();
            H5mmHoleSpacingControl.Refresh();
            StructH5mmHoleSpacingControl.RefreshView();
        }

        /// <summary>
        /// Calls each panel's own release method; the method names differ per panel type, so a new
        /// panel needs its matching call added here.
        /// </summary>
        public void RevertChanges()
        {
            SummaryControl.ReleaseResources();
            FillingControl.ReleaseParameterSet();
            H5mmHoleSpacingControl.DisposeView();
            StructH5mmHoleSpacingControl.ReleasePreview();
        }
    }


    public class SinglePanelPresenter
    {
        private ControlsWindowForm Form;
        private GridControl RackMarkGridControl;
        private CheckStatePanel MarkingControl;
        private FragmentBuilder Summary;

        public event EventHandler ValueChanged;

        public FragmentBuilder Model
        {
            get { return Summary; }
            set
            {
                Summary = value;

                // Only the values from F().c() are pushed; the Primary flag given to the
                // constructor is not recomputed here and changes only through SetFlag.
                MarkingControl.PrimaryValues(Summary.GetSettings().F().c());
            }
        }

        public ControlsWindowForm ControlWindow
        {
            get { return Form; }
            set { Form = value; }
        }

        public bool IsChecked
        {
            // IsChecked is mapped directly onto the panel's RootGridVisible getter and setter, so
            // it reads and sets that state.
            get { return MarkingControl.RootGridVisible(); }
            set { MarkingControl.RootGridVisible(value); }
        }

        public GridControl Grid
        {
            get { return RackMarkGridControl; }
            set { RackMarkGridControl = value; }
        }

        public SinglePanelPresenter(FragmentBuilder model)
        {
            Summary = model;
            InitializeControls();
        }

        private void InitializeControls()
        {
            Form = new ControlsWindowForm();
            Form.Caption = Localization.Resources2.eB();

            // The second argument is true only when the settings' aYa value equals
            // Gui.BendKind.Primary; any other kind yields false.
            MarkingControl = new CheckStatePanel(Summary.GetSettings().F().c(), Summary.GetSettings().k().aYa == Gui.BendKind.Primary);

            // The panel exposes Changed as a method that takes the handler, unlike the event
            // properties used elsewhere.
            MarkingControl.Changed(new EventHandler(OnMarkingControlChanged));

            RackMarkGridControl = new GridControl(StringTable.GetString336(), 1, 1);

            RackMarkGridControl.SetControl(0, 0, MarkingControl.RootGrid());

            Form.Controls.Add(RackMarkGridControl);
        }

        void OnMarkingControlChanged(object sender, EventArgs args)
        {
            EventHandler eventHandler = ValueChanged;
            eventHandler?.Invoke(sender, args);
        }

        internal void ClearFlag()
        {
            MarkingControl.ReleasePreview();
        }

        internal void ApplyFlag()
        {
            MarkingControl.RefreshCheckStates();
        }

        /// <summary>
        /// Sets the flag on the panel first, then refreshes its check states; ApplyFlag does the
        /// refresh alone.
        /// </summary>
        internal void SetFlag(bool flag)
        {
            MarkingControl.a(flag);
            MarkingControl.RefreshCheckStates();
        }
    }


    public class ToggleGroupPresenter
    {
        private GridControl RailingMarkGridControl;
        private ControlsWindowForm _controlsWindowForm;
        /// <summary>
        /// Toggles are created inline so they already exist when the constructor calls
        /// RailingFenceTypeSet.
        /// </summary>
        private ToggleControl _railingUcCheckBox = new ToggleControl();
        private ToggleControl postUCCheckBox = new ToggleControl();
        private ToggleControl railingMarkUCCheckBox = new ToggleControl();
        /// <summary>
        /// Order matters: index 0, 1 and 2 in this list match the grid columns and the indices the
        /// handlers pass to SelectToggle.
        /// </summary>
        private List<ToggleControl> CheckBoxItems;
        /// <summary>
        /// True while this class is changing toggle states itself; the CheckedChanged handlers
        /// return early then, so programmatic changes raise no events and do not recurse.
        /// </summary>
        private bool _isChangingInProgress;

        public event EventHandler FirstChanged;

        public event EventHandler SecondChanged;

        public event EventHandler ThirdChanged;

        public GridControl Grid
        {
            get { return RailingMarkGridControl; }
            set { RailingMarkGridControl = value; }
        }

        public ControlsWindowForm ControlWindow
        {
            get { return _controlsWindowForm; }
            set { _controlsWindowForm = value; }
        }

        public ToggleGroupPresenter()
        {
            RailingFenceTypeSet();
            // Built after RailingFenceTypeSet, so the list is only available once setup has
            // finished.
            CheckBoxItems = new List<ToggleControl>() { _railingUcCheckBox, postUCCheckBox, railingMarkUCCheckBox };
        }

        private void RailingFenceTypeSet()
        {
            _controlsWindowForm = new ControlsWindowForm();
            _controlsWindowForm.Caption = Localization.El.U();
            // Sized 1 by 3 for one row holding the three toggles at columns 0, 1 and 2.
            RailingMarkGridControl = new GridControl(StringTable.GetString337(), 1, 3);

            _railingUcCheckBox.HintText = Localization.El.C();
            postUCCheckBox.HintText = Localization.El.M();
            railingMarkUCCheckBox.HintText = Localization.El.I();

            _railingUcCheckBox.CheckedChanged += _railingUcCheckBox_CheckedChanged;
            postUCCheckBox.CheckedChanged += postUCCheckBox_CheckedChanged;
            railingMarkUCCheckBox.CheckedChanged += railingMarkUCCheckBox_CheckedChanged;

            RailingMarkGridControl.SetControl(0, 0, _railingUcCheckBox);
            RailingMarkGridControl.SetControl(0, 1, postUCCheckBox);
            RailingMarkGridControl.SetControl(0, 2, railingMarkUCCheckBox);

            _controlsWindowForm.Controls.Add(RailingMarkGridControl);
        }

        private void _railingUcCheckBox_CheckedChanged(object sender, CheckedChangedEventArgs args)
        {
            // Ignores the CheckedChanged calls that SelectToggle triggers while it sets states
            // itself.
            if (_isChangingInProgress)
                return;
            // Example: when the user clicks toggle 0, toggles 1 and 2 become Checked and toggle 0
            // Unchecked, whatever state the click had set, and then FirstChanged is raised once.
            SelectToggle(0);
            EventHandler eventHandler = FirstChanged;
            eventHandler?.Invoke(sender, args);
        }

        private void postUCCheckBox_CheckedChanged(object sender, CheckedChangedEventArgs args)
        {
            if (_isChangingInProgress)
                return;
            // Same pattern for index 1, ending with SecondChanged.
            SelectToggle(1);
            EventHandler eventHandler = SecondChanged;
            eventHandler?.Invoke(sender, args);
        }

        private void railingMarkUCCheckBox_CheckedChanged(object sender, CheckedChangedEventArgs args)
        {
            if (_isChangingInProgress)
                return;
            // Same pattern for index 2, ending with ThirdChanged.
            SelectToggle(2);
            EventHandler eventHandler = ThirdChanged;
            eventHandler?.Invoke(sender, args);
        }

        private void setChecBoxState()
        {
            // The previous flag value is saved and restored rather than set to false, so a call
            // nested inside SelectToggle does not clear the flag that the caller still relies on.
            bool localIsChanginInProgressState = _isChangingInProgress;

            _isChangingInProgress = true;

            List<ToggleControl> _chList = CheckBoxItems;

            foreach (ToggleControl ch in _chList)
            {
                // Every toggle is set to Checked as a baseline; SelectToggle then unchecks the
                // chosen one.
                ch.CheckState = CheckState.Checked;
            }

            _isChangingInProgress = localIsChanginInProgressState;
        }

        /// <summary>
        /// Public entry point; because the flag is raised first, calling it from outside changes
        /// the toggles without raising FirstChanged, SecondChanged or ThirdChanged.
        /// </summary>
        public void SelectToggle(int checkBoxNumber)
        {
            bool localIsChanginInProgressState = _isChangingInProgress;

            _isChangingInProgress = true;

            setChecBoxState();

            // An out-of-range index such as -1 or 3 skips this step and leaves all three toggles
            // Checked.
            if (checkBoxNumber >= 0 && checkBoxNumber < CheckBoxItems.Count)
            {
                List<ToggleControl> _chList = CheckBoxItems;
                _chList[checkBoxNumber].CheckState = CheckState.Unchecked;
            }

            // Restoring the saved value keeps the flag raised when this runs inside a handler
            // chain that had already set it.
            _isChangingInProgress = localIsChanginInProgressState;
        }
    }

    public class DocumentPanelPresenter
    {
        private ControlsWindowForm Form;
        private SelectionListPanel NodeUcControl;
        private ParameterDialogController temp;
        private Railings.ParameterPanel tempW;
        private ChoiceParameterEditor tempC;
        private PathFragmentBuilder Spacers;

        public event EventHandler FirstChanged;

        public event EventHandler SecondChanged;

        public event EventHandler ThirdChanged;

        public event EventHandler FourthChanged;

        public ControlsWindowForm ControlWindow
        {
            get { return Form; }
            set { Form = value; }
        }

        public PathFragmentBuilder Model
        {
            get { return Spacers; }
            set
            {
                Spacers = value;

                // As in MainPanelPresenter, the existing panels only receive new data here; their
                // subscriptions made in InitializeControls are kept.
                NodeUcControl.SetSettings(Spacers);

                temp.SetMainParameters(Spacers.CurrentSegment.B().A().D());
                // The controller's constructor also received e() and true, but only D() and d()
                // are pushed again when the model changes.
                temp.SetFirstSet(Spacers.CurrentSegment.B().A().d());

                // cLO and cLo are two distinct members that differ only in letter case; tempW gets
                // the first and tempC the second.
                tempW.Document = Spacers.CurrentSegment.cLO;
                tempC.Options = Spacers.CurrentSegment.cLo;
            }
        }

        public DocumentPanelPresenter(PathFragmentBuilder model)
        {
            Spacers = model;
            InitializeControls();
        }

        private void InitializeControls()
        {
            Form = new ControlsWindowForm();
            // The caption uses the same resource call as MainPanelPresenter's window.
            Form.Caption = Localization.Resources2.Es();

            NodeUcControl = new SelectionListPanel(Spacers);

            // Event routing: SelectionChanged raises ThirdChanged, SettingsChanged raises
            // FourthChanged, temp.Changed raises SecondChanged and temp.ValueChanged raises
            // FirstChanged.
            NodeUcControl.SelectionChanged += new EventHandler(OnNodeUcControlChanged);

            NodeUcControl.SettingsChanged += new EventHandler(OnAddTubeUcControlChanged);

            temp = new ParameterDialogController(Spacers.CurrentSegment.B().A().d(), Spacers.CurrentSegment.B().A().D(), Spacers.CurrentSegment.B().A().e(), true);

            temp.Changed += new EventHandler(OnFormGridUpDownTableChanged);

            temp.ValueChanged += new EventHandler(CutBeamUcControlChanged);

            //
            tempW = new Railings.ParameterPanel(Spacers.CurrentSegment.cLO);

            tempC = new ChoiceParameterEditor(Spacers.CurrentSegment.cLo);

            //
            Form.Controls.Add(NodeUcControl.GetRootGrid());
            Form.Controls.Add(temp.GetRootGrid());
            Form.Controls.Add(tempW.RootGrid);
            Form.Controls.Add(tempC.Layout);
        }

        private void OnAddTubeUcControlChanged(object sender, EventArgs args)
        {
            EventHandler eventHandler = FourthChanged;
            eventHandler?.Invoke(sender, args);
        }

        private void CutBeamUcControlChanged(object sender, EventArgs args)
        {
            EventHandler eventHandler = FirstChanged;
            eventHandler?.Invoke(sender, args);
        }

        private void OnFormGridUpDownTableChanged(object sender, EventArgs args)
        {
            EventHandler eventHandler = SecondChanged;
            eventHandler?.Invoke(sender, args);
        }

        private void OnNodeUcControlChanged(object sender, EventArgs args)
        {
            EventHandler eventHandler = ThirdChanged;
            eventHandler?.Invoke(sender, args);
        }

        /// <summary>
        /// Reloads the selection list from settings first, then refreshes the three parameter
        /// panels.
        /// </summary>
        public void ApplyChanges()
        {
            NodeUcControl.LoadFromSettings();

            temp.RefreshAllControls();

            tempW.RefreshAll();

            tempC.Refresh();
        }

        public void RevertChanges()
        {
            // Only the three parameter panels are released; the selection list is left as it is.
            temp.ReleaseResources();

            tempW.ReleaseResources();

            tempC.DisposePreview();

        }

        internal void SetLabelEnabled(bool enabled)
        {
            // The only effect is switching tempC's SimpleMode.
            tempC.SimpleMode = enabled;
        }

        internal void ResetItems()
        {
            // Returns the selection list to its default selection, passing false to SelectDefault.
            NodeUcControl.SelectDefault(false);
        }
    }
}
