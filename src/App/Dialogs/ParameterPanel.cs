/*
 * Builds and runs a parameter panel for a pattern layout. CreateControls makes the labels, list
 * boxes, check boxes and numeric inputs, and LoadItemLists fills the list boxes from ChoiceLists.
 * BuildLayout nests the controls in grids and sorts them into linear, circular, displaced and
 * pattern visibility groups, and SubscribeEvents attaches the handlers last. Each handler copies
 * the user's choice into the LayoutSettings object, then raises PropertyChanged or one of the
 * typed events so an owner can react. Code that changes controls itself saves the shared
 * isSuppressed flag, sets it true and restores it, so the handlers do not write its own updates
 * back. Visibility follows the selected PatternKind, while RefreshEnabledState and
 * RefreshFieldStates decide which fields are enabled from the mode, the count lists and the
 * toggles.
 */
using A;
using App.Controls;
using App.Ranges;
using Dialogs;
using Dimensioning;
using Localization;
using Localization2;
using ResourceStrings = Localization2.ResourceStrings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using TFlex.Dialogs;
using TFlex.Model;
namespace App.Dialogs
{
	/// <summary>
	/// The panel creates and owns every control it uses and exposes them through public properties.
	/// Nothing in this class places MainGrid on screen, so an owner takes MainGrid as the root to
	/// display and listens to the events declared below.
	/// </summary>
	public class ParameterPanel
	{
		/// <summary>
		/// Starts as PanelMode.zc. It is read while the controls are built, for the SectionSelect
		/// visibility and the CreateSizesGrid placement, and again in each OnModeSelected call.
		/// Assigning ActiveMode after construction therefore only affects the marker style lists
		/// that later OnModeSelected calls build.
		/// </summary>
		private PanelMode activeMode = PanelMode.zc;

		/// <summary>
		/// Guard checked by the change handlers before they write into settings or raise events.
		/// OnChangesApplied, the four focus handlers and the UpdateVisibility step at the top of
		/// OnModeChanged run without checking it.
		/// </summary>
		private bool isSuppressed;

		/// <summary>
		/// Every handler writes into this object. The default constructor creates a new
		/// LayoutSettings, and the other constructor uses the one it is given.
		/// </summary>
		private LayoutSettings settings;

		/// <summary>
		/// Keeps the last Note sent through NoteChanged (set when a numeric input gains or loses
		/// focus) and the last Caption sent through CaptionChanged (set by the shape size focus
		/// handlers).
		/// </summary>
		private TextPair hintText;

		/// <summary>
		/// The four visibility groups are filled by the Create*Grid methods during BuildLayout and
		/// are read only by UpdateVisibility. A control may belong to several groups:
		/// PatternNoteLabel, for example, sits in both the linear group and the displaced group.
		/// </summary>
		private List<BaseControl> linearControls;

		private List<BaseControl> circularControls;

		private List<BaseControl> displacedControls;

		/// <summary>
		/// Holds the section grids of MainGrid except the mode row. This lets the None pattern kind
		/// hide whole sections while the ModeSelect row stays in place.
		/// </summary>
		private List<BaseControl> patternControls;

		/// <summary>
		/// Parallel to primaryInputs. Entry i of each list shares one row of the values grid, and
		/// the refresh methods index both lists with the same counter, so the two lists must keep
		/// the same length of seven.
		/// </summary>
		private List<StaticTextControl> primaryLabels;

		/// <summary>
		/// Parallel to secondaryInputs in the same way that primaryLabels is parallel to
		/// primaryInputs, and also seven entries long.
		/// </summary>
		private List<StaticTextControl> secondaryLabels;

		/// <summary>
		/// A control's position in this list is written into its IndexTag.Index.
		/// OnPrimaryValueChanged uses that index to pick the slot in settings.GetPrimaryValues().
		/// </summary>
		private List<NumericInputControl> primaryInputs;

		private List<NumericInputControl> secondaryInputs;

		/// <summary>
		/// The size labels and size inputs are switched on or off as a block in
		/// RefreshEnabledState. The two spacing fields are not in these lists, so that method does
		/// not touch them.
		/// </summary>
		private List<StaticTextControl> sizeLabels;

		private List<NumericInputControl> sizeInputs;

		/// <summary>
		/// Read only in CreateControls, when each numeric input is set up. Both constructors set it
		/// to true before that point. Changing it later does not reach inputs that already exist,
		/// because the setter only stores the field.
		/// </summary>
		private bool allowVariable;

		/// <summary>
		/// Holds the tag of the SectionSelect item the user last chose, assigned in
		/// OnSectionChanged.
		/// </summary>
		private int sectionIndex;

		/// <summary>
		/// One of the four conditions for the locked branch in RefreshEnabledState and
		/// RefreshFieldStates. It starts false, so neither method takes that branch until an owner
		/// sets ShowHints.
		/// </summary>
		private bool showHints;

		/// <summary>
		/// Set from the auto toggle in OnAutoChanged. When that handler finishes, the value is true
		/// exactly when the toggle is unchecked.
		/// </summary>
		private bool isReadOnly;

		/// <summary>
		/// Root grid built by CreateMainGrid. Each call to BuildLayout replaces it with a new
		/// instance.
		/// </summary>
		private GridControl mainGrid;

		private StaticTextControl titleLabel;

		private StaticTextControl firstParamLabel;

		private StaticTextControl secondParamLabel;

		private StaticTextControl thirdParamLabel;

		private StaticTextControl markerStyleLabel;

		private StaticTextControl headerLabel;

		private StaticTextControl patternNoteLabel;

		private StaticTextControl innerSizeLabel;

		private StaticTextControl firstShapeSizeLabel;

		private StaticTextControl secondShapeSizeLabel;

		private StaticTextControl offsetXLabel;

		private StaticTextControl offsetYLabel;

		private StaticTextControl primaryLabel1;

		private StaticTextControl primaryLabel2;

		private StaticTextControl primaryLabel3;

		private StaticTextControl primaryLabel4;

		private StaticTextControl primaryLabel5;

		private StaticTextControl primaryLabel6;

		private StaticTextControl primaryLabel7;

		private StaticTextControl secondaryLabel1;

		private StaticTextControl secondaryLabel2;

		private StaticTextControl secondaryLabel3;

		private StaticTextControl secondaryLabel4;

		private StaticTextControl secondaryLabel5;

		private StaticTextControl secondaryLabel6;

		private StaticTextControl secondaryLabel7;

		private StaticTextControl spacingYLabel;

		private StaticTextControl secondSpacingYLabel;

		/// <summary>
		/// The tags of its items are unboxed as PatternKind by UpdateVisibility, OnModeChanged and
		/// both refresh methods.
		/// </summary>
		private SelectControl modeSelect;

		/// <summary>
		/// Its tags are int counts. OnFirstParamChanged passes the tag to settings.SetColumns, and
		/// the refresh methods turn it into the number of enabled primary inputs.
		/// </summary>
		private SelectControl firstParamSelect;

		/// <summary>
		/// Its tag goes to settings.SetRows and sets the number of enabled secondary inputs.
		/// </summary>
		private SelectControl secondParamSelect;

		/// <summary>
		/// Its tag goes to settings.SetLayers. This list belongs only to the circular visibility
		/// group.
		/// </summary>
		private SelectControl thirdParamSelect;

		/// <summary>
		/// OnModeSelected refills this list for each pattern kind. The tag of the selected item is
		/// cast to MarkerStyle.
		/// </summary>
		private SelectControl markerStyleSelect;

		/// <summary>
		/// Its tag is copied into SectionIndex. In the locked branch of RefreshEnabledState, index
		/// 0 also disables the two shape lists.
		/// </summary>
		private SelectControl sectionSelect;

		private SelectControl firstShapeSelect;

		private SelectControl secondShapeSelect;

		/// <summary>
		/// Writes the first alignment in OnReverseChanged. Its state also caps how many primary
		/// inputs the refresh methods enable.
		/// </summary>
		private ToggleControl reverseToggle;

		/// <summary>
		/// Writes the second alignment in OnMirrorChanged. Its state also caps how many secondary
		/// inputs are enabled.
		/// </summary>
		private ToggleControl mirrorToggle;

		/// <summary>
		/// BuildLayout hides and disables this toggle. Its checked state drives IsReadOnly and is
		/// one of the conditions for the locked branch in the refresh methods.
		/// </summary>
		private ToggleControl autoToggle;

		private NumericInputControl primaryInput1;

		private NumericInputControl primaryInput2;

		private NumericInputControl primaryInput3;

		private NumericInputControl primaryInput4;

		private NumericInputControl primaryInput5;

		private NumericInputControl primaryInput6;

		private NumericInputControl primaryInput7;

		private NumericInputControl secondaryInput1;

		private NumericInputControl secondaryInput2;

		private NumericInputControl secondaryInput3;

		private NumericInputControl secondaryInput4;

		private NumericInputControl secondaryInput5;

		private NumericInputControl secondaryInput6;

		private NumericInputControl secondaryInput7;

		/// <summary>
		/// Value and variable are written to the pitch object from settings.GetInnerSettings().
		/// </summary>
		private NumericInputControl firstShapeSizeInput;

		/// <summary>
		/// Value and variable are written to the clearance object from settings.GetInnerSettings().
		/// </summary>
		private NumericInputControl secondShapeSizeInput;

		/// <summary>
		/// Value and variable are written to the thickness object from settings.GetInnerSettings(),
		/// and the stored value is also sent through InnerValueChanged.
		/// </summary>
		private NumericInputControl innerSizeInput;

		/// <summary>
		/// Written to settings.GetOffsetY(). RefreshFieldStates enables it only for the circular
		/// kind.
		/// </summary>
		private NumericInputControl offsetYInput;

		/// <summary>
		/// Written to settings.GetOffsetX(). CreateControls limits its range to -360 through 360.
		/// </summary>
		private NumericInputControl offsetXInput;

		/// <summary>
		/// Written to settings.GetSpacingY().
		/// </summary>
		private NumericInputControl spacingYInput;

		/// <summary>
		/// Written to the object returned by settings.GetSpacingX().
		/// </summary>
		private NumericInputControl secondSpacingYInput;

		/// <summary>
		/// The names carried by PropertyChanged come from ResourceStrings calls. Most handlers
		/// raise a shared name (acK or acj) together with a more specific one.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Carries the IndexTag key of the input that gained focus, or
		/// ResourceStrings.CachedText004() when an input loses focus.
		/// </summary>
		public event EventHandler<string> NoteChanged;

		/// <summary>
		/// Carries StandardDesignations.FifthStandardText when a shape size input gains focus and
		/// FourthStandardText when it loses focus.
		/// </summary>
		public event EventHandler<string> CaptionChanged;

		/// <summary>
		/// Carries the thickness value read back from settings after InnerSizeInput changes.
		/// </summary>
		public event EventHandler<double> InnerValueChanged;

		/// <summary>
		/// Carries IsReadOnly at the end of OnAutoChanged, including after a cancelled confirmation
		/// prompt.
		/// </summary>
		public event EventHandler<bool> ReadOnlyChanged;

		/// <summary>
		/// Carries the tag of the newly chosen SectionSelect item.
		/// </summary>
		public event EventHandler<int> SectionIndexChanged;

		/// <summary>
		/// Raised on every RefreshEnabledState call: false in the locked branch and true in the
		/// other branch.
		/// </summary>
		public event EventHandler<bool> EditingEnabledChanged;

		public bool AllowVariable
		{
			get { return this.allowVariable; }
			set { this.allowVariable = value; }
		}

		/// <summary>
		/// The setter is internal, so code outside this assembly can read the section index but
		/// cannot assign it.
		/// </summary>
		public int SectionIndex
		{
			get { return this.sectionIndex; }
			internal set { this.sectionIndex = value; }
		}

		public bool ShowHints
		{
			get { return this.showHints; }
			set { this.showHints = value; }
		}

		/// <summary>
		/// Setting this property directly changes no control and raises no event. OnAutoChanged is
		/// the path that also refreshes the controls and raises ReadOnlyChanged.
		/// </summary>
		public bool IsReadOnly
		{
			get { return this.isReadOnly; }
			set { this.isReadOnly = value; }
		}

		public GridControl MainGrid
		{
			get { return this.mainGrid; }
			set { this.mainGrid = value; }
		}

		/// <summary>
		/// The private label properties only wrap their fields. CreateControls assigns every label
		/// through them.
		/// </summary>
		private StaticTextControl TitleLabel
		{
			get { return this.titleLabel; }
			set { this.titleLabel = value; }
		}

		private StaticTextControl FirstParamLabel
		{
			get { return this.firstParamLabel; }
			set { this.firstParamLabel = value; }
		}

		private StaticTextControl SecondParamLabel
		{
			get { return this.secondParamLabel; }
			set { this.secondParamLabel = value; }
		}

		private StaticTextControl ThirdParamLabel
		{
			get { return this.thirdParamLabel; }
			set { this.thirdParamLabel = value; }
		}

		private StaticTextControl MarkerStyleLabel
		{
			get { return this.markerStyleLabel; }
			set { this.markerStyleLabel = value; }
		}

		private StaticTextControl HeaderLabel
		{
			get { return this.headerLabel; }
			set { this.headerLabel = value; }
		}

		private StaticTextControl PatternNoteLabel
		{
			get { return this.patternNoteLabel; }
			set { this.patternNoteLabel = value; }
		}

		private StaticTextControl InnerSizeLabel
		{
			get { return this.innerSizeLabel; }
			set { this.innerSizeLabel = value; }
		}

		private StaticTextControl FirstShapeSizeLabel
		{
			get { return this.firstShapeSizeLabel; }
			set { this.firstShapeSizeLabel = value; }
		}

		private StaticTextControl SecondShapeSizeLabel
		{
			get { return this.secondShapeSizeLabel; }
			set { this.secondShapeSizeLabel = value; }
		}

		private StaticTextControl OffsetXLabel
		{
			get { return this.offsetXLabel; }
			set { this.offsetXLabel = value; }
		}

		private StaticTextControl OffsetYLabel
		{
			get { return this.offsetYLabel; }
			set { this.offsetYLabel = value; }
		}

		private StaticTextControl PrimaryLabel1
		{
			get { return this.primaryLabel1; }
			set { this.primaryLabel1 = value; }
		}

		private StaticTextControl PrimaryLabel2
		{
			get { return this.primaryLabel2; }
			set { this.primaryLabel2 = value; }
		}

		private StaticTextControl PrimaryLabel3
		{
			get { return this.primaryLabel3; }
			set { this.primaryLabel3 = value; }
		}

		private StaticTextControl PrimaryLabel4
		{
			get { return this.primaryLabel4; }
			set { this.primaryLabel4 = value; }
		}

		private StaticTextControl PrimaryLabel5
		{
			get { return this.primaryLabel5; }
			set { this.primaryLabel5 = value; }
		}

		private StaticTextControl PrimaryLabel6
		{
			get { return this.primaryLabel6; }
			set { this.primaryLabel6 = value; }
		}

		private StaticTextControl PrimaryLabel7
		{
			get { return this.primaryLabel7; }
			set { this.primaryLabel7 = value; }
		}

		private StaticTextControl SecondaryLabel1
		{
			get { return this.secondaryLabel1; }
			set { this.secondaryLabel1 = value; }
		}

		private StaticTextControl SecondaryLabel2
		{
			get { return this.secondaryLabel2; }
			set { this.secondaryLabel2 = value; }
		}

		private StaticTextControl SecondaryLabel3
		{
			get { return this.secondaryLabel3; }
			set { this.secondaryLabel3 = value; }
		}

		private StaticTextControl SecondaryLabel4
		{
			get { return this.secondaryLabel4; }
			set { this.secondaryLabel4 = value; }
		}

		private StaticTextControl SecondaryLabel5
		{
			get { return this.secondaryLabel5; }
			set { this.secondaryLabel5 = value; }
		}

		private StaticTextControl SecondaryLabel6
		{
			get { return this.secondaryLabel6; }
			set { this.secondaryLabel6 = value; }
		}

		private StaticTextControl SecondaryLabel7
		{
			get { return this.secondaryLabel7; }
			set { this.secondaryLabel7 = value; }
		}

		private StaticTextControl SpacingYLabel
		{
			get { return this.spacingYLabel; }
			set { this.spacingYLabel = value; }
		}

		private StaticTextControl SecondSpacingYLabel
		{
			get { return this.secondSpacingYLabel; }
			set { this.secondSpacingYLabel = value; }
		}

		/// <summary>
		/// The public control properties only store a reference. Replacing a control through a
		/// setter leaves the old control in its grid, in its visibility groups and in the lists,
		/// with its handlers still attached.
		/// </summary>
		public SelectControl ModeSelect
		{
			get { return this.modeSelect; }
			set { this.modeSelect = value; }
		}

		public SelectControl FirstParamSelect
		{
			get { return this.firstParamSelect; }
			set { this.firstParamSelect = value; }
		}

		public SelectControl SecondParamSelect
		{
			get { return this.secondParamSelect; }
			set { this.secondParamSelect = value; }
		}

		public SelectControl ThirdParamSelect
		{
			get { return this.thirdParamSelect; }
			set { this.thirdParamSelect = value; }
		}

		public SelectControl MarkerStyleSelect
		{
			get { return this.markerStyleSelect; }
			set { this.markerStyleSelect = value; }
		}

		public SelectControl SectionSelect
		{
			get { return this.sectionSelect; }
			set { this.sectionSelect = value; }
		}

		public SelectControl FirstShapeSelect
		{
			get { return this.firstShapeSelect; }
			set { this.firstShapeSelect = value; }
		}

		public SelectControl SecondShapeSelect
		{
			get { return this.secondShapeSelect; }
			set { this.secondShapeSelect = value; }
		}

		public ToggleControl ReverseToggle
		{
			get { return this.reverseToggle; }
			set { this.reverseToggle = value; }
		}

		public ToggleControl MirrorToggle
		{
			get { return this.mirrorToggle; }
			set { this.mirrorToggle = value; }
		}

		public ToggleControl AutoToggle
		{
			get { return this.autoToggle; }
			set { this.autoToggle = value; }
		}

		public NumericInputControl PrimaryInput1
		{
			get { return this.primaryInput1; }
			set { this.primaryInput1 = value; }
		}

		public NumericInputControl PrimaryInput2
		{
			get { return this.primaryInput2; }
			set { this.primaryInput2 = value; }
		}

		public NumericInputControl PrimaryInput3
		{
			get { return this.primaryInput3; }
			set { this.primaryInput3 = value; }
		}

		public NumericInputControl PrimaryInput4
		{
			get { return this.primaryInput4; }
			set { this.primaryInput4 = value; }
		}

		public NumericInputControl PrimaryInput5
		{
			get { return this.primaryInput5; }
			set { this.primaryInput5 = value; }
		}

		public NumericInputControl PrimaryInput6
		{
			get { return this.primaryInput6; }
			set { this.primaryInput6 = value; }
		}

		public NumericInputControl PrimaryInput7
		{
			get { return this.primaryInput7; }
			set { this.primaryInput7 = value; }
		}

		public NumericInputControl SecondaryInput1
		{
			get { return this.secondaryInput1; }
			set { this.secondaryInput1 = value; }
		}

		public NumericInputControl SecondaryInput2
		{
			get { return this.secondaryInput2; }
			set { this.secondaryInput2 = value; }
		}

		public NumericInputControl SecondaryInput3
		{
			get { return this.secondaryInput3; }
			set { this.secondaryInput3 = value; }
		}

		public NumericInputControl SecondaryInput4
		{
			get { return this.secondaryInput4; }
			set { this.secondaryInput4 = value; }
		}

		public NumericInputControl SecondaryInput5
		{
			get { return this.secondaryInput5; }
			set { this.secondaryInput5 = value; }
		}

		public NumericInputControl SecondaryInput6
		{
			get { return this.secondaryInput6; }
			set { this.secondaryInput6 = value; }
		}

		public NumericInputControl SecondaryInput7
		{
			get { return this.secondaryInput7; }
			set { this.secondaryInput7 = value; }
		}

		public NumericInputControl FirstShapeSizeInput
		{
			get { return this.firstShapeSizeInput; }
			set { this.firstShapeSizeInput = value; }
		}

		public NumericInputControl SecondShapeSizeInput
		{
			get { return this.secondShapeSizeInput; }
			set { this.secondShapeSizeInput = value; }
		}

		public NumericInputControl InnerSizeInput
		{
			get { return this.innerSizeInput; }
			set { this.innerSizeInput = value; }
		}

		public NumericInputControl OffsetYInput
		{
			get { return this.offsetYInput; }
			set { this.offsetYInput = value; }
		}

		public NumericInputControl OffsetXInput
		{
			get { return this.offsetXInput; }
			set { this.offsetXInput = value; }
		}

		public NumericInputControl SpacingYInput
		{
			get { return this.spacingYInput; }
			set { this.spacingYInput = value; }
		}

		public NumericInputControl SecondSpacingYInput
		{
			get { return this.secondSpacingYInput; }
			set { this.secondSpacingYInput = value; }
		}

		/// <summary>
		/// Public view of the guard. An owner can set it true around its own bulk updates so that
		/// the handlers skip writing into settings.
		/// </summary>
		public bool IsSuppressed
		{
			get { return this.isSuppressed; }
			set { this.isSuppressed = value; }
		}

		/// <summary>
		/// Only the list content built by later OnModeSelected calls reacts to a new value; the
		/// controls already built are not changed.
		/// </summary>
		public PanelMode ActiveMode
		{
			get { return this.activeMode; }
			set { this.activeMode = value; }
		}

		/// <summary>
		/// Twenty-two names from ResourceStrings calls. Each IndexTag key given to a numeric input
		/// in CreateControls uses a call that also appears here, in list order: primary inputs use
		/// entries 4 to 10 and secondary inputs entries 11 to 17. Id() is the only entry that no
		/// tag uses.
		/// </summary>
		public readonly List<string> parameterNames = new List<string>
		{
			ResourceStrings.Hi(),
			ResourceStrings.Id(),
			ResourceStrings.ic(),
			ResourceStrings.jb(),
			ResourceStrings.Ka(),
			ResourceStrings.Ki(),
			ResourceStrings.kq(),
			ResourceStrings.Mt(),
			ResourceStrings.NM(),
			ResourceStrings.na(),
			ResourceStrings.nB(),
			ResourceStrings.nD(),
			ResourceStrings.nK(),
			ResourceStrings.nV(),
			ResourceStrings.Oc(),
			ResourceStrings.OY(),
			ResourceStrings.Px(),
			ResourceStrings.PY(),
			ResourceStrings.aCx(),
			ResourceStrings.aCY(),
			ResourceStrings.aCv(),
			ResourceStrings.aCW()
		};

		/// <summary>
		/// The four visibility lists are created before Initialize because CreateMainGrid, reached
		/// through BuildLayout, adds to them. The label and input lists are created inside
		/// CreateControls instead.
		/// </summary>
		public ParameterPanel()
		{
			this.settings = new LayoutSettings();
			this.hintText = new TextPair();
			this.AllowVariable = true;
			this.linearControls = new List<BaseControl>();
			this.circularControls = new List<BaseControl>();
			this.displacedControls = new List<BaseControl>();
			this.patternControls = new List<BaseControl>();
			this.Initialize();
		}

		/// <summary>
		/// Runs the same sequence as the default constructor but keeps the given settings. Nothing
		/// during construction uses settings, so a null argument goes unnoticed until the first
		/// handler writes to it.
		/// </summary>
		public ParameterPanel(LayoutSettings settings)
		{
			this.settings = settings;
			this.hintText = new TextPair();
			this.AllowVariable = true;
			this.linearControls = new List<BaseControl>();
			this.circularControls = new List<BaseControl>();
			this.displacedControls = new List<BaseControl>();
			this.patternControls = new List<BaseControl>();
			this.Initialize();
		}

		/// <summary>
		/// Only forwards to InitializeComponents.
		/// </summary>
		private void Initialize()
		{
			this.InitializeComponents();
		}

		/// <summary>
		/// The order is required. LoadItemLists gives ModeSelect a selection before
		/// UpdateVisibility in BuildLayout reads it, BuildLayout places controls that
		/// CreateControls made, and SubscribeEvents runs last, so filling the lists here triggers
		/// none of this class's handlers.
		/// </summary>
		private void InitializeComponents()
		{
			this.CreateControls();
			this.LoadItemLists();
			this.BuildLayout();
			this.SubscribeEvents();
		}

		/// <summary>
		/// Each control gets a name from a ResourceStrings call, and labels and toggles also get
		/// display text from ResourceStrings2. The numeric inputs then share one setup: no up/down
		/// buttons, an increment step of 1, AllowVariable copied from the panel, and a lower bound
		/// that the later calls may change.
		/// </summary>
		private void CreateControls()
		{
			this.TitleLabel = new StaticTextControl(ResourceStrings.abs());
			this.TitleLabel.Text = ResourceStrings2.QK();
			this.FirstParamLabel = new StaticTextControl(ResourceStrings.abT());
			this.FirstParamLabel.Text = ResourceStrings2.pu();
			this.SecondParamLabel = new StaticTextControl(ResourceStrings.abt());
			this.SecondParamLabel.Text = ResourceStrings2.pV();
			this.ThirdParamLabel = new StaticTextControl(ResourceStrings.abU());
			this.ThirdParamLabel.Text = ResourceStrings2.pv();
			this.MarkerStyleLabel = new StaticTextControl(ResourceStrings.abu());
			this.MarkerStyleLabel.Text = ResourceStrings2.pZ();
			this.HeaderLabel = new StaticTextControl(ResourceStrings.abV());
			this.HeaderLabel.Text = ResourceStrings2.Qh();
			this.PatternNoteLabel = new StaticTextControl(ResourceStrings.abv());
			this.PatternNoteLabel.Text = ResourceStrings2.pr();
			this.PrimaryLabel1 = new StaticTextControl(ResourceStrings.abW());
			this.PrimaryLabel2 = new StaticTextControl(ResourceStrings.abw());
			this.PrimaryLabel3 = new StaticTextControl(ResourceStrings.abX());
			this.PrimaryLabel4 = new StaticTextControl(ResourceStrings.abx());
			this.PrimaryLabel5 = new StaticTextControl(ResourceStrings.abY());
			this.PrimaryLabel6 = new StaticTextControl(ResourceStrings.aby());
			this.PrimaryLabel7 = new StaticTextControl(ResourceStrings.abZ());
			this.SecondaryLabel1 = new StaticTextControl(ResourceStrings.abz());
			this.SecondaryLabel2 = new StaticTextControl(ResourceStrings.aCA());
			this.SecondaryLabel3 = new StaticTextControl(ResourceStrings.aCa());
			this.SecondaryLabel4 = new StaticTextControl(ResourceStrings.aCB());
			this.SecondaryLabel5 = new StaticTextControl(ResourceStrings.aCb());
			this.SecondaryLabel6 = new StaticTextControl(ResourceStrings.aCC());
			this.SecondaryLabel7 = new StaticTextControl(ResourceStrings.aCc());
			this.PrimaryLabel1.Text = ResourceStrings2.Message083();
			this.PrimaryLabel2.Text = ResourceStrings2.Message099();
			this.PrimaryLabel3.Text = ResourceStrings2.Message167();
			this.PrimaryLabel4.Text = ResourceStrings2.ResourceText1122();
			this.PrimaryLabel5.Text = ResourceStrings2.ResourceText201();
			this.PrimaryLabel6.Text = ResourceStrings2.ResourceText0142();
			this.PrimaryLabel7.Text = ResourceStrings2.ResourceText0152();
			this.SecondaryLabel1.Text = ResourceStrings2.ResourceText019();
			this.SecondaryLabel2.Text = ResourceStrings2.ResourceText0333();
			this.SecondaryLabel3.Text = ResourceStrings2.ResourceText0553();
			this.SecondaryLabel4.Text = ResourceStrings2.ResourceText0703();
			this.SecondaryLabel5.Text = ResourceStrings2.ResourceText1133();
			this.SecondaryLabel6.Text = ResourceStrings2.LocalizedString001();
			this.SecondaryLabel7.Text = ResourceStrings2.LocalizedString002();
			// The order of these lists is the row order of the values grid and the order that
			// IndexTag.Index numbers.
			this.primaryLabels = new List<StaticTextControl>
			{
				this.PrimaryLabel1,
				this.PrimaryLabel2,
				this.PrimaryLabel3,
				this.PrimaryLabel4,
				this.PrimaryLabel5,
				this.PrimaryLabel6,
				this.PrimaryLabel7
			};
			this.secondaryLabels = new List<StaticTextControl>
			{
				this.SecondaryLabel1,
				this.SecondaryLabel2,
				this.SecondaryLabel3,
				this.SecondaryLabel4,
				this.SecondaryLabel5,
				this.SecondaryLabel6,
				this.SecondaryLabel7
			};
			this.InnerSizeLabel = new StaticTextControl(ResourceStrings.aCD());
			// The text is two ResourceStrings2 parts joined around ResourceStrings.abO(). The size
			// and spacing labels below are built the same way.
			this.InnerSizeLabel.Text = ResourceStrings2.ResourceText0953() + ResourceStrings.abO() + ResourceStrings2.Message044();
			this.FirstShapeSizeLabel = new StaticTextControl(ResourceStrings.aCd());
			this.SecondShapeSizeLabel = new StaticTextControl(ResourceStrings.aCE());
			this.OffsetXLabel = new StaticTextControl(ResourceStrings.aCe());
			this.OffsetYLabel = new StaticTextControl(ResourceStrings.aCF());
			this.FirstShapeSizeLabel.Text = ResourceStrings2.ResourceText001() + ResourceStrings.abO() + ResourceStrings2.pT();
			this.SecondShapeSizeLabel.Text = ResourceStrings2.ResourceText001() + ResourceStrings.abO() + ResourceStrings2.QI();
			this.OffsetXLabel.Text = ResourceStrings2.Message033() + ResourceStrings.abO() + ResourceStrings2.QJ();
			this.OffsetYLabel.Text = ResourceStrings2.ResourceText145() + ResourceStrings.abO() + ResourceStrings2.QL();
			// Uses the same order as sizeInputs. Only RefreshEnabledState walks the two lists,
			// each in its own loop.
			this.sizeLabels = new List<StaticTextControl>
			{
				this.FirstShapeSizeLabel,
				this.SecondShapeSizeLabel,
				this.InnerSizeLabel,
				this.OffsetYLabel,
				this.OffsetXLabel
			};
			this.SpacingYLabel = new StaticTextControl(ResourceStrings.aCf());
			this.SecondSpacingYLabel = new StaticTextControl(ResourceStrings.aCG());
			this.SpacingYLabel.Text = ResourceStrings2.QY() + ResourceStrings.abO() + ResourceStrings2.Qm();
			this.SecondSpacingYLabel.Text = ResourceStrings2.Qy() + ResourceStrings.abO() + ResourceStrings2.QN();
			// Every select control in this panel is set to ListBox mode.
			this.ModeSelect = new SelectControl(ResourceStrings.aCg());
			this.ModeSelect.Mode = SelectControlMode.ListBox;
			this.FirstParamSelect = new SelectControl(ResourceStrings.aCH());
			this.FirstParamSelect.Mode = SelectControlMode.ListBox;
			this.SecondParamSelect = new SelectControl(ResourceStrings.aCh());
			this.SecondParamSelect.Mode = SelectControlMode.ListBox;
			this.ThirdParamSelect = new SelectControl(ResourceStrings.aCI());
			this.ThirdParamSelect.Mode = SelectControlMode.ListBox;
			this.MarkerStyleSelect = new SelectControl(ResourceStrings.aCi());
			this.MarkerStyleSelect.Mode = SelectControlMode.ListBox;
			this.SectionSelect = new SelectControl(ResourceStrings.aCJ());
			this.SectionSelect.Mode = SelectControlMode.ListBox;
			// activeMode still holds its initial value zc when the constructor reaches this point,
			// so SectionSelect starts hidden. Setting ActiveMode later does not run this check
			// again.
			if (this.activeMode == PanelMode.zc)
			{
				this.SectionSelect.IsVisible = false;
			}
			this.FirstShapeSelect = new SelectControl(ResourceStrings.aCj());
			this.FirstShapeSelect.Mode = SelectControlMode.ListBox;
			this.SecondShapeSelect = new SelectControl(ResourceStrings.aCK());
			this.SecondShapeSelect.Mode = SelectControlMode.ListBox;
			// All three toggles start unchecked. An unchecked reverse or mirror toggle limits the
			// enabled primary or secondary inputs to one.
			this.ReverseToggle = new ToggleControl(ResourceStrings.aCk());
			this.ReverseToggle.Type = ToggleControlType.CheckBox;
			this.ReverseToggle.Text = ResourceStrings2.pz();
			this.ReverseToggle.CheckState = CheckState.Unchecked;
			this.MirrorToggle = new ToggleControl(ResourceStrings.aCL());
			this.MirrorToggle.Type = ToggleControlType.CheckBox;
			this.MirrorToggle.Text = ResourceStrings2.QA();
			this.MirrorToggle.CheckState = CheckState.Unchecked;
			this.AutoToggle = new ToggleControl(ResourceStrings.aCl());
			this.AutoToggle.Type = ToggleControlType.CheckBox;
			this.AutoToggle.Text = ResourceStrings2.QM();
			this.AutoToggle.CheckState = CheckState.Unchecked;
			this.PrimaryInput1 = new NumericInputControl(ResourceStrings.aCM());
			this.PrimaryInput2 = new NumericInputControl(ResourceStrings.aCm());
			this.PrimaryInput3 = new NumericInputControl(ResourceStrings.aCN());
			this.PrimaryInput4 = new NumericInputControl(ResourceStrings.aCn());
			this.PrimaryInput5 = new NumericInputControl(ResourceStrings.aCO());
			this.PrimaryInput6 = new NumericInputControl(ResourceStrings.aCo());
			this.PrimaryInput7 = new NumericInputControl(ResourceStrings.aCP());
			this.SecondaryInput1 = new NumericInputControl(ResourceStrings.aCp());
			this.SecondaryInput2 = new NumericInputControl(ResourceStrings.aCQ());
			this.SecondaryInput3 = new NumericInputControl(ResourceStrings.aCq());
			this.SecondaryInput4 = new NumericInputControl(ResourceStrings.aCR());
			this.SecondaryInput5 = new NumericInputControl(ResourceStrings.aCr());
			this.SecondaryInput6 = new NumericInputControl(ResourceStrings.aCS());
			this.SecondaryInput7 = new NumericInputControl(ResourceStrings.aCs());
			// OnInputGotFocus sends the key of each IndexTag through NoteChanged. The loops below
			// fill in the Index.
			this.PrimaryInput1.Tag = new IndexTag(ResourceStrings.Ka());
			this.PrimaryInput2.Tag = new IndexTag(ResourceStrings.Ki());
			this.PrimaryInput3.Tag = new IndexTag(ResourceStrings.kq());
			this.PrimaryInput4.Tag = new IndexTag(ResourceStrings.Mt());
			this.PrimaryInput5.Tag = new IndexTag(ResourceStrings.NM());
			this.PrimaryInput6.Tag = new IndexTag(ResourceStrings.na());
			this.PrimaryInput7.Tag = new IndexTag(ResourceStrings.nB());
			this.SecondaryInput1.Tag = new IndexTag(ResourceStrings.nD());
			this.SecondaryInput2.Tag = new IndexTag(ResourceStrings.nK());
			this.SecondaryInput3.Tag = new IndexTag(ResourceStrings.nV());
			this.SecondaryInput4.Tag = new IndexTag(ResourceStrings.Oc());
			this.SecondaryInput5.Tag = new IndexTag(ResourceStrings.OY());
			this.SecondaryInput6.Tag = new IndexTag(ResourceStrings.Px());
			this.SecondaryInput7.Tag = new IndexTag(ResourceStrings.PY());
			this.primaryInputs = new List<NumericInputControl>
			{
				this.PrimaryInput1,
				this.PrimaryInput2,
				this.PrimaryInput3,
				this.PrimaryInput4,
				this.PrimaryInput5,
				this.PrimaryInput6,
				this.PrimaryInput7
			};
			this.secondaryInputs = new List<NumericInputControl>
			{
				this.SecondaryInput1,
				this.SecondaryInput2,
				this.SecondaryInput3,
				this.SecondaryInput4,
				this.SecondaryInput5,
				this.SecondaryInput6,
				this.SecondaryInput7
			};
			// Index i becomes the slot of settings.GetPrimaryValues() that this input writes in
			// OnPrimaryValueChanged: PrimaryInput1 maps to slot 0 and PrimaryInput7 to slot 6. The
			// as-cast depends on every Tag having been set to an IndexTag above.
			for (int i = 0; i < this.primaryInputs.Count; i++)
			{
				NumericInputControl numericInputControl = this.primaryInputs[i];
				numericInputControl.HasUpDown = false;
				numericInputControl.AllowVariable = this.AllowVariable;
				numericInputControl.SetMin(0.0);
				(numericInputControl.Tag as IndexTag).Index = i;
				numericInputControl.IncrementStep = 1.0;
			}
			// The same setup for the secondary inputs, whose Index selects a slot of
			// settings.GetSecondaryValues().
			for (int i = 0; i < this.secondaryInputs.Count; i++)
			{
				NumericInputControl numericInputControl2 = this.secondaryInputs[i];
				numericInputControl2.HasUpDown = false;
				numericInputControl2.AllowVariable = this.AllowVariable;
				numericInputControl2.SetMin(0.0);
				(numericInputControl2.Tag as IndexTag).Index = i;
				numericInputControl2.IncrementStep = 1.0;
			}
			// The size inputs get IndexTag keys for the focus note but no Index. Their handlers
			// write named settings objects, not list slots.
			this.FirstShapeSizeInput = new NumericInputControl(ResourceStrings.aCT());
			this.SecondShapeSizeInput = new NumericInputControl(ResourceStrings.aCt());
			this.InnerSizeInput = new NumericInputControl(ResourceStrings.aCU());
			this.OffsetYInput = new NumericInputControl(ResourceStrings.aCu());
			this.OffsetXInput = new NumericInputControl(ResourceStrings.aCV());
			this.FirstShapeSizeInput.Tag = new IndexTag(ResourceStrings.aCv());
			this.SecondShapeSizeInput.Tag = new IndexTag(ResourceStrings.Hi());
			this.InnerSizeInput.Tag = new IndexTag(ResourceStrings.aCW());
			this.OffsetYInput.Tag = new IndexTag(ResourceStrings.ic());
			this.OffsetXInput.Tag = new IndexTag(ResourceStrings.jb());
			this.sizeInputs = new List<NumericInputControl>
			{
				this.FirstShapeSizeInput,
				this.SecondShapeSizeInput,
				this.InnerSizeInput,
				this.OffsetYInput,
				this.OffsetXInput
			};
			// Sets a lower bound of 0 on all five size inputs. The calls that follow replace that
			// bound for every one of them.
			foreach (NumericInputControl item in this.sizeInputs)
			{
				item.HasUpDown = false;
				item.AllowVariable = this.AllowVariable;
				item.SetMin(0.0);
				item.IncrementStep = 1.0;
			}
			// The two shape sizes, the inner size and OffsetYInput accept values from 1E-05
			// upward, so 0 falls below their range. OffsetXInput gets the symmetric range -360
			// through 360.
			this.FirstShapeSizeInput.SetMin(1E-05);
			this.SecondShapeSizeInput.SetMin(1E-05);
			this.InnerSizeInput.SetMin(1E-05);
			this.OffsetYInput.SetMin(1E-05);
			this.OffsetXInput.SetMin(-360.0);
			this.OffsetXInput.SetMax(360.0);
			// The spacing inputs receive no SetMin or SetMax call, so they keep the range that
			// NumericInputControl gives by default.
			this.SpacingYInput = new NumericInputControl(ResourceStrings.aCw());
			this.SecondSpacingYInput = new NumericInputControl(ResourceStrings.aCX());
			this.SpacingYInput.Tag = new IndexTag(ResourceStrings.aCx());
			this.SecondSpacingYInput.Tag = new IndexTag(ResourceStrings.aCY());
			this.SpacingYInput.HasUpDown = false;
			this.SpacingYInput.AllowVariable = this.AllowVariable;
			this.SpacingYInput.IncrementStep = 1.0;
			this.SecondSpacingYInput.HasUpDown = false;
			this.SecondSpacingYInput.AllowVariable = this.AllowVariable;
			this.SecondSpacingYInput.IncrementStep = 1.0;
		}

		/// <summary>
		/// Public and safe to nest. It saves isSuppressed, keeps it true while refilling, and
		/// restores the saved value instead of forcing false, so a caller that already suppressed
		/// keeps its state. The marker style list and the three count lists are built for
		/// PatternKind.Linear here, whichever mode item FillModeItems leaves selected.
		/// </summary>
		public void LoadItemLists()
		{
			bool suppressed = this.isSuppressed;
			this.isSuppressed = true;
			TaggedItem<int>[] array = ChoiceLists.CreateDefaultItems(true);
			this.FillModeItems(array);
			this.OnModeSelected(PatternKind.Linear);
			this.OnModeUpdated(PatternKind.Linear);
			TaggedItem<int>[] array2 = ChoiceLists.CreateBasicItems();
			this.FillSectionItems(array2);
			TaggedItem<int>[] array3 = ChoiceLists.CreateSecondaryItems();
			this.FillFirstShapeItems(array3);
			TaggedItem<int>[] array4 = ChoiceLists.CreateTertiaryItems();
			this.FillSecondShapeItems(array4);
			this.isSuppressed = suppressed;
		}

		/// <summary>
		/// Rebuilds only the marker style list, using the pattern kind and activeMode. The
		/// selection falls back to the first item, so the previous marker style is not kept, and
		/// with suppression on nothing is written to settings.
		/// </summary>
		public void OnModeSelected(PatternKind kind)
		{
			bool suppressed = this.isSuppressed;
			this.isSuppressed = true;
			TaggedItem<int>[] array = ChoiceLists.CreateModeItems(kind, this.activeMode);
			this.FillMarkerStyleItems(array);
			this.isSuppressed = suppressed;
		}

		/// <summary>
		/// Rebuilds the three count lists for a pattern kind, each ending on its first item.
		/// OnModeChanged follows this with SetSelections to restore the earlier choices by tag.
		/// </summary>
		public void OnModeUpdated(PatternKind kind)
		{
			bool suppressed = this.isSuppressed;
			this.isSuppressed = true;
			TaggedItem<int>[] array = ChoiceLists.CreateConnectorItems(kind);
			TaggedItem<int>[] array2 = ChoiceLists.CreateFilteredItems(kind);
			TaggedItem<int>[] array3 = ChoiceLists.CreateItems(kind);
			this.FillFirstParamItems(array);
			this.FillSecondParamItems(array2);
			this.FillThirdParamItems(array3);
			this.isSuppressed = suppressed;
		}

		/// <summary>
		/// Each item is named from ResourceStrings.acB() plus its integer value, and Tag keeps that
		/// integer for the handlers to unbox. SelectedIndex is set to 0 inside the loop, so a
		/// non-empty array ends with the first item selected, while an empty array leaves the list
		/// empty and SelectedItem null.
		/// </summary>
		private void FillThirdParamItems(TaggedItem<int>[] items)
		{
			this.ThirdParamSelect.Items.Clear();
			foreach (TaggedItem<int> item in items)
			{
				SelectControlItem selectControlItem = new SelectControlItem(ResourceStrings.acB() + item.Value, item.Text);
				selectControlItem.Tag = item.Value;
				this.ThirdParamSelect.Items.Add(selectControlItem);
				this.ThirdParamSelect.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Same pattern as FillThirdParamItems, with ResourceStrings.acb() as the name prefix.
		/// </summary>
		private void FillSecondParamItems(TaggedItem<int>[] items)
		{
			this.SecondParamSelect.Items.Clear();
			foreach (TaggedItem<int> item in items)
			{
				SelectControlItem selectControlItem = new SelectControlItem(ResourceStrings.acb() + item.Value, item.Text);
				selectControlItem.Tag = item.Value;
				this.SecondParamSelect.Items.Add(selectControlItem);
				this.SecondParamSelect.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Same pattern, with ResourceStrings.aCH() as the prefix. That call also supplies the
		/// control name of FirstParamSelect.
		/// </summary>
		private void FillFirstParamItems(TaggedItem<int>[] items)
		{
			this.FirstParamSelect.Items.Clear();
			foreach (TaggedItem<int> item in items)
			{
				SelectControlItem selectControlItem = new SelectControlItem(ResourceStrings.aCH() + item.Value, item.Text);
				selectControlItem.Tag = item.Value;
				this.FirstParamSelect.Items.Add(selectControlItem);
				this.FirstParamSelect.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// UpdateVisibility must run after CreateMainGrid, because building the grids fills the
		/// visibility groups it walks. Calling BuildLayout again creates a new MainGrid and appends
		/// the same controls to the groups a second time.
		/// </summary>
		public void BuildLayout()
		{
			this.CreateMainGrid();
			this.UpdateVisibility();
			this.SetAutoToggleVisible(false);
		}

		/// <summary>
		/// Visibility and enabled state change together, and both are conditions of the locked
		/// branch in the refresh methods.
		/// </summary>
		private void SetAutoToggleVisible(bool visible)
		{
			if (visible)
			{
				this.AutoToggle.IsVisible = true;
				this.AutoToggle.IsEnabled = true;
			}
			else
			{
				this.AutoToggle.IsVisible = false;
				this.AutoToggle.IsEnabled = false;
			}
		}

		/// <summary>
		/// In each branch, the groups to hide are processed before the group to show, so a control
		/// that belongs to both ends up visible. A null selection, or a kind outside the ones
		/// tested, leaves every flag unchanged.
		/// </summary>
		private void UpdateVisibility()
		{
			if (this.ModeSelect.SelectedItem != null && ((PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.Linear || (PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.LinearAround))
			{
				foreach (BaseControl item in this.patternControls)
				{
					item.IsVisible = true;
				}
				foreach (BaseControl item2 in this.circularControls)
				{
					item2.IsVisible = false;
				}
				foreach (BaseControl item3 in this.displacedControls)
				{
					item3.IsVisible = false;
				}
				foreach (BaseControl item4 in this.linearControls)
				{
					item4.IsVisible = true;
				}
			}
			else if (this.ModeSelect.SelectedItem != null && (PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.Circular)
			{
				// Circular: after the linear and displaced groups are hidden, the circular group
				// is shown, so the second shape list and its size field appear.
				foreach (BaseControl item5 in this.patternControls)
				{
					item5.IsVisible = true;
				}
				foreach (BaseControl item6 in this.linearControls)
				{
					item6.IsVisible = false;
				}
				foreach (BaseControl item7 in this.displacedControls)
				{
					item7.IsVisible = false;
				}
				foreach (BaseControl item8 in this.circularControls)
				{
					item8.IsVisible = true;
				}
			}
			else if (this.ModeSelect.SelectedItem != null && ((PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.DisplacedTwoHoles || (PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.DisplacedThreeHoles))
			{
				// Displaced kinds: primaryLabels[0] is hidden by the linear loop and shown again
				// by the displaced loop that follows, while primaryLabels[1] stays hidden. The
				// result is one value pair per side.
				foreach (BaseControl item9 in this.patternControls)
				{
					item9.IsVisible = true;
				}
				foreach (BaseControl item10 in this.circularControls)
				{
					item10.IsVisible = false;
				}
				foreach (BaseControl item11 in this.linearControls)
				{
					item11.IsVisible = false;
				}
				foreach (BaseControl item12 in this.displacedControls)
				{
					item12.IsVisible = true;
				}
			}
			else if (this.ModeSelect.SelectedItem != null && (PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.None)
			{
				// None hides only the pattern section grids. The visibility flags of the controls
				// inside them are left as they were, and the ModeSelect row stays visible.
				foreach (BaseControl item13 in this.patternControls)
				{
					item13.IsVisible = false;
				}
			}
		}

		/// <summary>
		/// Same fill pattern, named with the ResourceStrings.aCy() prefix. The tags are later cast
		/// to ShapeKind.
		/// </summary>
		private void FillFirstShapeItems(TaggedItem<int>[] items)
		{
			this.FirstShapeSelect.Items.Clear();
			foreach (TaggedItem<int> item in items)
			{
				SelectControlItem selectControlItem = new SelectControlItem(ResourceStrings.aCy() + item.Value, item.Text);
				selectControlItem.Tag = item.Value;
				this.FirstShapeSelect.Items.Add(selectControlItem);
				this.FirstShapeSelect.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Same fill pattern with the ResourceStrings.aCZ() prefix. The tags are cast to ShapeKind
		/// as well.
		/// </summary>
		private void FillSecondShapeItems(TaggedItem<int>[] items)
		{
			this.SecondShapeSelect.Items.Clear();
			foreach (TaggedItem<int> item in items)
			{
				SelectControlItem selectControlItem = new SelectControlItem(ResourceStrings.aCZ() + item.Value, item.Text);
				selectControlItem.Tag = item.Value;
				this.SecondShapeSelect.Items.Add(selectControlItem);
				this.SecondShapeSelect.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Same fill pattern with the ResourceStrings.aCz() prefix. The tags become SectionIndex.
		/// </summary>
		private void FillSectionItems(TaggedItem<int>[] items)
		{
			this.SectionSelect.Items.Clear();
			foreach (TaggedItem<int> item in items)
			{
				SelectControlItem selectControlItem = new SelectControlItem(ResourceStrings.aCz() + item.Value, item.Text);
				selectControlItem.Tag = item.Value;
				this.SectionSelect.Items.Add(selectControlItem);
				this.SectionSelect.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Same fill pattern with the ResourceStrings.acA() prefix. The tags are cast to
		/// MarkerStyle.
		/// </summary>
		private void FillMarkerStyleItems(TaggedItem<int>[] items)
		{
			this.MarkerStyleSelect.Items.Clear();
			foreach (TaggedItem<int> item in items)
			{
				SelectControlItem selectControlItem = new SelectControlItem(ResourceStrings.acA() + item.Value, item.Text);
				selectControlItem.Tag = item.Value;
				this.MarkerStyleSelect.Items.Add(selectControlItem);
				this.MarkerStyleSelect.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Same fill pattern with the ResourceStrings.aca() prefix. The tags are unboxed as
		/// PatternKind.
		/// </summary>
		private void FillModeItems(TaggedItem<int>[] items)
		{
			this.ModeSelect.Items.Clear();
			foreach (TaggedItem<int> item in items)
			{
				SelectControlItem selectControlItem = new SelectControlItem(ResourceStrings.aca() + item.Value, item.Text);
				selectControlItem.Tag = item.Value;
				this.ModeSelect.Items.Add(selectControlItem);
				this.ModeSelect.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Eight rows in one column, in this order: auto toggle, mode, marker style, header, sizes,
		/// note, count lists and values. Every row except the mode row is added to patternControls.
		/// </summary>
		private void CreateMainGrid()
		{
			this.MainGrid = new GridControl(ResourceStrings.acC(), 8, 1);
			GridControl gridControl = this.CreateAutoGrid();
			this.patternControls.Add(gridControl);
			this.MainGrid.SetControl(0, 0, gridControl);
			GridControl control = this.CreateModeGrid();
			this.MainGrid.SetControl(1, 0, control);
			GridControl gridControl2 = this.CreateMarkerStyleGrid();
			this.patternControls.Add(gridControl2);
			this.MainGrid.SetControl(2, 0, gridControl2);
			GridControl gridControl3 = this.CreateHeaderGrid();
			this.patternControls.Add(gridControl3);
			this.MainGrid.SetControl(3, 0, gridControl3);
			GridControl gridControl4 = this.CreateSizesGrid();
			this.patternControls.Add(gridControl4);
			this.MainGrid.SetControl(4, 0, gridControl4);
			GridControl gridControl5 = this.CreateNoteGrid();
			this.patternControls.Add(gridControl5);
			this.MainGrid.SetControl(5, 0, gridControl5);
			GridControl gridControl6 = this.CreateParamsGrid();
			this.patternControls.Add(gridControl6);
			this.MainGrid.SetControl(6, 0, gridControl6);
			GridControl gridControl7 = this.CreateValuesGrid();
			this.patternControls.Add(gridControl7);
			this.MainGrid.SetControl(7, 0, gridControl7);
		}

		/// <summary>
		/// A 1-by-1 wrapper so the auto toggle row can be hidden as a pattern section.
		/// </summary>
		private GridControl CreateAutoGrid()
		{
			GridControl gridControl = new GridControl(ResourceStrings.acc(), 1, 1);
			gridControl.SetControl(0, 0, this.AutoToggle);
			return gridControl;
		}

		/// <summary>
		/// The note label belongs to the linear and displaced groups only, so UpdateVisibility
		/// hides it for circular patterns.
		/// </summary>
		private GridControl CreateNoteGrid()
		{
			GridControl gridControl = new GridControl(ResourceStrings.acD(), 1, 1);
			gridControl.SetAutoWidth(0);
			gridControl.SetControl(0, 0, this.PatternNoteLabel);
			this.linearControls.AddRange(new List<BaseControl>
			{
				this.PatternNoteLabel
			});
			this.displacedControls.AddRange(new List<BaseControl>
			{
				this.PatternNoteLabel
			});
			return gridControl;
		}

		/// <summary>
		/// Builds the left half with the reverse toggle and the primary pairs and the right half
		/// with the mirror toggle and the secondary pairs. The outer 1-by-3 grid splits its width
		/// 0.48, 0.04 and 0.48, which sums to 1, and leaves the middle column empty as a gap.
		/// </summary>
		private GridControl CreateValuesGrid()
		{
			// With seven inputs this grid has 8 rows: row 0 holds the toggle across both columns
			// and rows 1 to 7 hold label and input pairs.
			GridControl gridControl = new GridControl(ResourceStrings.acd(), this.primaryInputs.Count + 1, 2);
			gridControl.SetAutoWidth(0);
			gridControl.SetControl(0, 0, this.ReverseToggle);
			gridControl.SetColumnSpan(0, 0, 2);
			this.linearControls.AddRange(new List<BaseControl>
			{
				this.ReverseToggle
			});
			for (int i = 0; i < this.primaryInputs.Count; i++)
			{
				gridControl.SetControl(i + 1, 0, this.primaryLabels[i]);
				gridControl.SetControl(i + 1, 1, this.primaryInputs[i]);
				this.linearControls.AddRange(new List<BaseControl>
				{
					this.primaryLabels[i],
					this.primaryInputs[i]
				});
			}
			this.displacedControls.AddRange(new List<BaseControl>
			{
				this.primaryLabels[0],
				this.primaryInputs[0]
			});
			// Only the first label and input of each side join the displaced group, while every
			// pair and both toggles join the linear group.
			GridControl gridControl2 = new GridControl(ResourceStrings.acE(), this.secondaryInputs.Count + 1, 2);
			gridControl2.SetAutoWidth(0);
			gridControl2.SetControl(0, 0, this.MirrorToggle);
			gridControl2.SetColumnSpan(0, 0, 2);
			this.linearControls.AddRange(new List<BaseControl>
			{
				this.MirrorToggle
			});
			for (int j = 0; j < this.secondaryInputs.Count; j++)
			{
				gridControl2.SetControl(j + 1, 0, this.secondaryLabels[j]);
				gridControl2.SetControl(j + 1, 1, this.secondaryInputs[j]);
				this.linearControls.AddRange(new List<BaseControl>
				{
					this.secondaryLabels[j],
					this.secondaryInputs[j]
				});
			}
			this.displacedControls.AddRange(new List<BaseControl>
			{
				this.secondaryLabels[0],
				this.secondaryInputs[0]
			});
			// Outer 1-by-3 grid holding the two halves, with the middle column left empty as the
			// gap.
			GridControl gridControl3 = new GridControl(ResourceStrings.ace(), 1, 3);
			gridControl3.SetControl(0, 0, gridControl);
			gridControl3.SetControl(0, 2, gridControl2);
			gridControl3.WidthRatios[0] = 0.48;
			gridControl3.WidthRatios[1] = 0.04;
			gridControl3.WidthRatios[2] = 0.48;
			return gridControl3;
		}

		/// <summary>
		/// Builds, from top to bottom, a 2-by-3 grid of the section and shape lists, a row of two
		/// 4-by-2 grids of size labels and inputs, and a separator. In the right-hand size grid,
		/// row 2 stays empty.
		/// </summary>
		private GridControl CreateSizesGrid()
		{
			GridControl gridControl = new GridControl(ResourceStrings.acF(), 2, 3);
			// PanelMode.zD puts SectionSelect in column 0 and the shape lists in column 2, and any
			// other mode swaps the columns. At construction activeMode is still zc, so the else
			// branch is the one taken.
			if (this.activeMode == PanelMode.zD)
			{
				gridControl.SetControl(0, 0, this.SectionSelect);
				gridControl.SetControl(0, 2, this.FirstShapeSelect);
				gridControl.SetControl(1, 2, this.SecondShapeSelect);
			}
			else
			{
				gridControl.SetControl(0, 2, this.SectionSelect);
				gridControl.SetControl(0, 0, this.FirstShapeSelect);
				gridControl.SetControl(1, 0, this.SecondShapeSelect);
			}
			gridControl.SetRowSpan(0, 0, 2);
			gridControl.HeightRatios[0] = GridControl.AutoRatioValue;
			gridControl.WidthRatios[0] = 0.48;
			gridControl.WidthRatios[1] = 0.04;
			gridControl.WidthRatios[2] = 0.48;
			// FirstShapeSelect and its size field join the linear and displaced groups, while
			// SecondShapeSelect and its size field join the circular group. SectionSelect, the
			// inner size, the offsets and the spacing fields join no group, so UpdateVisibility
			// never changes them.
			this.linearControls.AddRange(new List<BaseControl>
			{
				this.FirstShapeSelect
			});
			this.displacedControls.AddRange(new List<BaseControl>
			{
				this.FirstShapeSelect
			});
			this.circularControls.AddRange(new List<BaseControl> { this.SecondShapeSelect });
			// Left column: first and second shape sizes, OffsetY and SpacingY. The first column is
			// auto-width so the labels fit their text.
			GridControl gridControl2 = new GridControl(ResourceStrings.acf(), 4, 2);
			gridControl2.SetControl(0, 0, this.FirstShapeSizeLabel);
			gridControl2.SetControl(0, 1, this.FirstShapeSizeInput);
			gridControl2.SetControl(1, 0, this.SecondShapeSizeLabel);
			gridControl2.SetControl(1, 1, this.SecondShapeSizeInput);
			gridControl2.SetControl(2, 0, this.OffsetYLabel);
			gridControl2.SetControl(2, 1, this.OffsetYInput);
			gridControl2.SetControl(3, 0, this.SpacingYLabel);
			gridControl2.SetControl(3, 1, this.SpacingYInput);
			gridControl2.WidthRatios[0] = GridControl.AutoRatioValue;
			GridControl gridControl3 = new GridControl(ResourceStrings.acG(), 4, 2);
			gridControl3.SetControl(0, 0, this.InnerSizeLabel);
			gridControl3.SetControl(0, 1, this.InnerSizeInput);
			gridControl3.SetControl(1, 0, this.OffsetXLabel);
			gridControl3.SetControl(1, 1, this.OffsetXInput);
			gridControl3.SetControl(3, 0, this.SecondSpacingYLabel);
			gridControl3.SetControl(3, 1, this.SecondSpacingYInput);
			gridControl3.WidthRatios[0] = GridControl.AutoRatioValue;
			this.linearControls.AddRange(new List<BaseControl>
			{
				this.FirstShapeSizeLabel,
				this.FirstShapeSizeInput
			});
			this.displacedControls.AddRange(new List<BaseControl>
			{
				this.FirstShapeSizeLabel,
				this.FirstShapeSizeInput
			});
			this.circularControls.AddRange(new List<BaseControl>
			{
				this.SecondShapeSizeLabel,
				this.SecondShapeSizeInput
			});
			GridControl gridControl4 = new GridControl(ResourceStrings.acg(), 1, 3);
			gridControl4.SetControl(0, 0, gridControl2);
			gridControl4.SetControl(0, 2, gridControl3);
			gridControl4.WidthRatios[0] = 0.48;
			gridControl4.WidthRatios[1] = 0.04;
			gridControl4.WidthRatios[2] = 0.48;
			// Stacks the list grid, the size grid and a separator. The first two rows size
			// themselves automatically.
			GridControl gridControl5 = new GridControl(ResourceStrings.acH(), 3, 1);
			gridControl5.SetControl(0, 0, gridControl);
			gridControl5.SetControl(1, 0, gridControl4);
			gridControl5.SetControl(2, 0, new SeparatorControl());
			gridControl5.HeightRatios[0] = GridControl.AutoRatioValue;
			gridControl5.HeightRatios[1] = GridControl.AutoRatioValue;
			return gridControl5;
		}

		private GridControl CreateHeaderGrid()
		{
			GridControl gridControl = new GridControl(ResourceStrings.ach(), 1, 1);
			gridControl.SetControl(0, 0, this.HeaderLabel);
			return gridControl;
		}

		/// <summary>
		/// Label, list and separator stacked in one column. Marker style belongs to no visibility
		/// group, so only whole-section hiding affects it.
		/// </summary>
		private GridControl CreateMarkerStyleGrid()
		{
			GridControl gridControl = new GridControl(ResourceStrings.acI(), 3, 1);
			gridControl.SetControl(0, 0, this.MarkerStyleLabel);
			gridControl.SetControl(1, 0, this.MarkerStyleSelect);
			gridControl.SetControl(2, 0, new SeparatorControl());
			return gridControl;
		}

		/// <summary>
		/// The left grid holds the first and third count lists and the right grid holds the second.
		/// The first and second join the linear group and the third joins the circular group, so
		/// displaced patterns show none of the three.
		/// </summary>
		private GridControl CreateParamsGrid()
		{
			GridControl gridControl = new GridControl(ResourceStrings.aci(), 2, 2);
			gridControl.SetControl(0, 0, this.FirstParamLabel);
			gridControl.SetControl(0, 1, this.FirstParamSelect);
			gridControl.SetControl(1, 0, this.ThirdParamLabel);
			gridControl.SetControl(1, 1, this.ThirdParamSelect);
			gridControl.SetAutoWidth(0);
			GridControl gridControl2 = new GridControl(ResourceStrings.acJ(), 1, 2);
			gridControl2.SetControl(0, 0, this.SecondParamLabel);
			gridControl2.SetControl(0, 1, this.SecondParamSelect);
			gridControl2.SetAutoWidth(0);
			this.linearControls.AddRange(new List<BaseControl>
			{
				this.FirstParamLabel,
				this.FirstParamSelect,
				this.SecondParamLabel,
				this.SecondParamSelect
			});
			this.circularControls.AddRange(new List<BaseControl>
			{
				this.ThirdParamLabel,
				this.ThirdParamSelect
			});
			GridControl gridControl3 = new GridControl(ResourceStrings.abq(), 1, 3);
			gridControl3.SetControl(0, 0, gridControl);
			gridControl3.SetControl(0, 2, gridControl2);
			gridControl3.WidthRatios[0] = 0.48;
			gridControl3.WidthRatios[1] = 0.04;
			gridControl3.WidthRatios[2] = 0.48;
			return gridControl3;
		}

		/// <summary>
		/// The mode grid is not added to any visibility group, so UpdateVisibility never hides the
		/// mode list.
		/// </summary>
		private GridControl CreateModeGrid()
		{
			GridControl gridControl = new GridControl(ResourceStrings.abQ(), 1, 1);
			gridControl.SetControl(0, 0, this.ModeSelect);
			gridControl.WidthRatios[0] = 1.0;
			return gridControl;
		}

		/// <summary>
		/// Attaches handlers only after the lists are filled, so the initial fill writes nothing
		/// into settings.
		/// </summary>
		private void SubscribeEvents()
		{
			this.ModeSelect.SelectedItemChanged += this.OnModeChanged;
			this.FirstParamSelect.SelectedItemChanged += this.OnFirstParamChanged;
			this.SecondParamSelect.SelectedItemChanged += this.OnSecondParamChanged;
			this.ThirdParamSelect.SelectedItemChanged += this.OnThirdParamChanged;
			this.MarkerStyleSelect.SelectedItemChanged += this.OnMarkerStyleChanged;
			this.FirstShapeSelect.SelectedItemChanged += this.OnFirstShapeChanged;
			this.SecondShapeSelect.SelectedItemChanged += this.OnSecondShapeChanged;
			this.SectionSelect.SelectedItemChanged += this.OnSectionChanged;
			this.ReverseToggle.CheckedChanged += this.OnReverseChanged;
			this.MirrorToggle.CheckedChanged += this.OnMirrorChanged;
			this.AutoToggle.CheckedChanged += this.OnAutoChanged;
			// The inner size and the two shape size inputs receive two GotFocus and two LostFocus
			// handlers each: one pair updates the caption and the pair attached below updates the
			// note.
			this.InnerSizeInput.GotFocus += this.OnShapeSizeGotFocus;
			this.InnerSizeInput.LostFocus += this.OnShapeSizeLostFocus;
			this.FirstShapeSizeInput.GotFocus += this.OnShapeSizeGotFocus;
			this.FirstShapeSizeInput.LostFocus += this.OnShapeSizeLostFocus;
			this.SecondShapeSizeInput.GotFocus += this.OnShapeSizeGotFocus;
			this.SecondShapeSizeInput.LostFocus += this.OnShapeSizeLostFocus;
			this.FirstShapeSizeInput.ValueChanged += this.OnFirstShapeSizeChanged;
			this.SecondShapeSizeInput.ValueChanged += this.OnSecondShapeSizeChanged;
			this.InnerSizeInput.ValueChanged += this.OnInnerSizeChanged;
			this.OffsetYInput.ValueChanged += this.OnOffsetYChanged;
			this.OffsetXInput.ValueChanged += this.OnOffsetXChanged;
			this.FirstShapeSizeInput.ChangesApplied += this.OnChangesApplied;
			this.FirstShapeSizeInput.AutoApplyByTimeout = false;
			this.SecondShapeSizeInput.ChangesApplied += this.OnChangesApplied;
			this.SecondShapeSizeInput.AutoApplyByTimeout = false;
			this.InnerSizeInput.ChangesApplied += this.OnChangesApplied;
			this.InnerSizeInput.AutoApplyByTimeout = false;
			this.OffsetYInput.ChangesApplied += this.OnChangesApplied;
			this.OffsetYInput.AutoApplyByTimeout = false;
			this.OffsetXInput.ChangesApplied += this.OnChangesApplied;
			this.OffsetXInput.AutoApplyByTimeout = false;
			this.FirstShapeSizeInput.GotFocus += this.OnInputGotFocus;
			this.SecondShapeSizeInput.GotFocus += this.OnInputGotFocus;
			this.InnerSizeInput.GotFocus += this.OnInputGotFocus;
			this.OffsetYInput.GotFocus += this.OnInputGotFocus;
			this.OffsetXInput.GotFocus += this.OnInputGotFocus;
			this.FirstShapeSizeInput.LostFocus += this.OnInputLostFocus;
			this.SecondShapeSizeInput.LostFocus += this.OnInputLostFocus;
			this.InnerSizeInput.LostFocus += this.OnInputLostFocus;
			this.OffsetYInput.LostFocus += this.OnInputLostFocus;
			this.OffsetXInput.LostFocus += this.OnInputLostFocus;
			// AutoApplyByTimeout is turned off on every numeric input in this panel, and each
			// input is also wired to OnChangesApplied and to the note focus handlers.
			foreach (NumericInputControl item in this.primaryInputs)
			{
				item.ValueChanged += this.OnPrimaryValueChanged;
				item.ChangesApplied += this.OnChangesApplied;
				item.AutoApplyByTimeout = false;
				item.GotFocus += this.OnInputGotFocus;
				item.LostFocus += this.OnInputLostFocus;
			}
			foreach (NumericInputControl item2 in this.secondaryInputs)
			{
				item2.ValueChanged += this.OnSecondaryValueChanged;
				item2.ChangesApplied += this.OnChangesApplied;
				item2.AutoApplyByTimeout = false;
				item2.GotFocus += this.OnInputGotFocus;
				item2.LostFocus += this.OnInputLostFocus;
			}
			this.SpacingYInput.ValueChanged += this.OnSpacingYChanged;
			this.SecondSpacingYInput.ValueChanged += this.OnSecondSpacingYChanged;
			this.SpacingYInput.ChangesApplied += this.OnChangesApplied;
			this.SecondSpacingYInput.ChangesApplied += this.OnChangesApplied;
			this.SpacingYInput.AutoApplyByTimeout = false;
			this.SecondSpacingYInput.AutoApplyByTimeout = false;
			this.SpacingYInput.GotFocus += this.OnInputGotFocus;
			this.SecondSpacingYInput.GotFocus += this.OnInputGotFocus;
			this.SpacingYInput.LostFocus += this.OnInputLostFocus;
			this.SecondSpacingYInput.LostFocus += this.OnInputLostFocus;
		}

		/// <summary>
		/// Runs without checking isSuppressed, so an applied change is reported even during
		/// suppression. It raises only the general acj name; the specific names come from the
		/// ValueChanged handlers.
		/// </summary>
		private void OnChangesApplied(object sender, BaseEventArgs e)
		{
			this.RaisePropertyChanged(ResourceStrings.acj());
		}

		/// <summary>
		/// UpdateVisibility runs before the suppression check, so the visible controls follow
		/// ModeSelect even when code changed the selection.
		/// </summary>
		private void OnModeChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			this.UpdateVisibility();
			if (!this.isSuppressed && this.ModeSelect.SelectedItem != null)
			{
				// The kind is stored first so that GetKind below sees the new value.
				this.settings.SetKind((PatternKind)this.ModeSelect.SelectedItem.Tag);
				this.OnModeSelected((PatternKind)this.ModeSelect.SelectedItem.Tag);
				// None sets the inner side mode to Neutral, and any other kind sets it to Forward.
				if (this.settings.GetKind() == PatternKind.None)
				{
					this.settings.GetInnerSettings().SetMode(SideKind.Neutral);
				}
				else
				{
					this.settings.GetInnerSettings().SetMode(SideKind.Forward);
				}
				// The three tags are read before OnModeUpdated rebuilds the lists and resets them
				// to their first items. SetSelections then reselects the same tags where the new
				// lists still contain them and writes any forced change into settings.
				int first = (int)this.FirstParamSelect.SelectedItem.Tag;
				int second = (int)this.SecondParamSelect.SelectedItem.Tag;
				int third = (int)this.ThirdParamSelect.SelectedItem.Tag;
				this.OnModeUpdated((PatternKind)this.ModeSelect.SelectedItem.Tag);
				this.SetSelections(first, second, third);
				// The refresh comes after the count lists are restored because the enabled input
				// counts depend on them.
				this.RefreshFieldStates();
				this.RaisePropertyChanged(ResourceStrings.acK());
				this.RaisePropertyChanged(ResourceStrings.ack());
			}
		}

		/// <summary>
		/// Wraps the tag in a Parameter for SetRows. The refresh follows because this count decides
		/// how many secondary inputs are enabled.
		/// </summary>
		private void OnSecondParamChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			if (!this.isSuppressed && this.SecondParamSelect.SelectedItem != null)
			{
				this.settings.SetRows(new Parameter((int)this.SecondParamSelect.SelectedItem.Tag));
				this.RefreshFieldStates();
				this.RaisePropertyChanged(ResourceStrings.acK());
				this.RaisePropertyChanged(ResourceStrings.acL());
			}
		}

		/// <summary>
		/// Wraps the tag in a Parameter for SetLayers, then refreshes and raises the shared acK
		/// name and the specific acl name.
		/// </summary>
		private void OnThirdParamChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			if (!this.isSuppressed && this.ThirdParamSelect.SelectedItem != null)
			{
				this.settings.SetLayers(new Parameter((int)this.ThirdParamSelect.SelectedItem.Tag));
				this.RefreshFieldStates();
				this.RaisePropertyChanged(ResourceStrings.acK());
				this.RaisePropertyChanged(ResourceStrings.acl());
			}
		}

		/// <summary>
		/// Wraps the tag in a Parameter for SetColumns. The refresh follows because this count
		/// decides how many primary inputs are enabled.
		/// </summary>
		private void OnFirstParamChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			if (!this.isSuppressed && this.FirstParamSelect.SelectedItem != null)
			{
				this.settings.SetColumns(new Parameter((int)this.FirstParamSelect.SelectedItem.Tag));
				this.RefreshFieldStates();
				this.RaisePropertyChanged(ResourceStrings.acK());
				this.RaisePropertyChanged(ResourceStrings.acM());
			}
		}

		/// <summary>
		/// No refresh here, since the marker style takes no part in enablement.
		/// </summary>
		private void OnMarkerStyleChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			if (!this.isSuppressed && this.MarkerStyleSelect.SelectedItem != null)
			{
				this.settings.SetMode((MarkerStyle)this.MarkerStyleSelect.SelectedItem.Tag);
				this.RaisePropertyChanged(ResourceStrings.acK());
				this.RaisePropertyChanged(ResourceStrings.acm());
			}
		}

		/// <summary>
		/// The SelectedIndex check skips a list with no selection. The chosen shape decides whether
		/// the first shape size field is enabled.
		/// </summary>
		private void OnFirstShapeChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			if (!this.isSuppressed && this.FirstShapeSelect.SelectedItem != null && this.FirstShapeSelect.SelectedIndex != -1)
			{
				this.settings.GetInnerSettings().SetShape((ShapeKind)this.FirstShapeSelect.SelectedItem.Tag);
				this.RefreshFieldStates();
				this.RaisePropertyChanged(ResourceStrings.acj());
				this.RaisePropertyChanged(ResourceStrings.acN());
			}
		}

		/// <summary>
		/// Stores the shape through SetSide on the inner settings. This shape gates the second
		/// shape size field in the refresh.
		/// </summary>
		private void OnSecondShapeChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			if (!this.isSuppressed && this.SecondShapeSelect.SelectedItem != null && this.SecondShapeSelect.SelectedIndex != -1)
			{
				this.settings.GetInnerSettings().SetSide((ShapeKind)this.SecondShapeSelect.SelectedItem.Tag);
				this.RefreshFieldStates();
				this.RaisePropertyChanged(ResourceStrings.acj());
				this.RaisePropertyChanged(ResourceStrings.acn());
			}
		}

		/// <summary>
		/// Besides the two PropertyChanged names, raises SectionIndexChanged with the new tag. It
		/// does not refresh field states.
		/// </summary>
		private void OnSectionChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			if (!this.isSuppressed && this.SectionSelect.SelectedItem != null && this.SectionSelect.SelectedIndex != -1)
			{
				this.SectionIndex = (int)this.SectionSelect.SelectedItem.Tag;
				this.RaisePropertyChanged(ResourceStrings.acj());
				this.RaisePropertyChanged(ResourceStrings.acO());
				this.RaiseSectionIndexChanged(this.SectionIndex);
			}
		}

		/// <summary>
		/// Blank or whitespace text is skipped, so clearing the field leaves the stored value in
		/// place. Otherwise the value and its variable go to the object from
		/// settings.GetSpacingX().
		/// </summary>
		private void OnSecondSpacingYChanged(object sender, ValueChangedEventArgs e)
		{
			if (!this.isSuppressed && !string.IsNullOrWhiteSpace(this.SecondSpacingYInput.Text))
			{
				this.settings.GetSpacingX().Value = this.SecondSpacingYInput.Value;
				this.settings.GetSpacingX().Variable = this.SecondSpacingYInput.Variable;
				this.RaisePropertyChanged(ResourceStrings.aco());
			}
		}

		/// <summary>
		/// Same blank-text rule. The value and variable go to settings.GetSpacingY().
		/// </summary>
		private void OnSpacingYChanged(object sender, ValueChangedEventArgs e)
		{
			if (!this.isSuppressed && !string.IsNullOrWhiteSpace(this.SpacingYInput.Text))
			{
				this.settings.GetSpacingY().Value = this.SpacingYInput.Value;
				this.settings.GetSpacingY().Variable = this.SpacingYInput.Variable;
				this.RaisePropertyChanged(ResourceStrings.acP());
			}
		}

		/// <summary>
		/// Same blank-text rule. InnerValueChanged sends the value read back from the thickness
		/// object, not the raw input text.
		/// </summary>
		private void OnInnerSizeChanged(object sender, ValueChangedEventArgs e)
		{
			if (!this.isSuppressed && !string.IsNullOrWhiteSpace(this.InnerSizeInput.Text))
			{
				this.settings.GetInnerSettings().GetThickness().Value = this.InnerSizeInput.Value;
				this.settings.GetInnerSettings().GetThickness().Variable = this.InnerSizeInput.Variable;
				this.RaisePropertyChanged(ResourceStrings.acp());
				this.RaiseInnerValueChanged(this.settings.GetInnerSettings().GetThickness().Value);
			}
		}

		/// <summary>
		/// The casts depend on the sender being a NumericInputControl whose Tag is an IndexTag.
		/// That holds for each input SubscribeEvents attaches this handler to.
		/// </summary>
		private void OnInputGotFocus(object sender, BaseEventArgs e)
		{
			this.hintText.Note = ((sender as NumericInputControl).Tag as IndexTag).Key;
			this.RaiseNoteChanged(this.hintText.Note);
		}

		/// <summary>
		/// Resets the note to ResourceStrings.CachedText004() whichever input lost focus.
		/// </summary>
		private void OnInputLostFocus(object sender, BaseEventArgs e)
		{
			this.hintText.Note = ResourceStrings.CachedText004();
			this.RaiseNoteChanged(this.hintText.Note);
		}

		/// <summary>
		/// Restores the caption to StandardDesignations.FourthStandardText when a shape size input
		/// loses focus.
		/// </summary>
		private void OnShapeSizeLostFocus(object sender, BaseEventArgs e)
		{
			this.hintText.Caption = StandardDesignations.FourthStandardText;
			this.RaiseCaptionChanged(this.hintText.Caption);
		}

		/// <summary>
		/// Sets the caption to StandardDesignations.FifthStandardText when a shape size input gains
		/// focus.
		/// </summary>
		private void OnShapeSizeGotFocus(object sender, BaseEventArgs e)
		{
			this.hintText.Caption = StandardDesignations.FifthStandardText;
			this.RaiseCaptionChanged(this.hintText.Caption);
		}

		/// <summary>
		/// The slot is replaced only when the stored value differs, so entering the same number
		/// again raises nothing. The new Parameter is built from the number alone and
		/// input.Variable is not stored. Example: PrimaryInput3 has Index 2, so entering 12
		/// replaces slot 2 unless it already holds 12.
		/// </summary>
		private void OnPrimaryValueChanged(object sender, ValueChangedEventArgs e)
		{
			if (!this.isSuppressed)
			{
				NumericInputControl input = sender as NumericInputControl;
				if (input != null && this.settings.GetPrimaryValues()[(input.Tag as IndexTag).Index].Value != input.Value)
				{
					this.settings.GetPrimaryValues()[(input.Tag as IndexTag).Index] = new Parameter(input.Value);
					this.RaisePropertyChanged(ResourceStrings.acQ());
				}
			}
		}

		/// <summary>
		/// Same comparison and replacement on settings.GetSecondaryValues(), with the slot taken
		/// from the sender's IndexTag.Index.
		/// </summary>
		private void OnSecondaryValueChanged(object sender, ValueChangedEventArgs e)
		{
			if (!this.isSuppressed)
			{
				NumericInputControl input = sender as NumericInputControl;
				if (input != null && this.settings.GetSecondaryValues()[(input.Tag as IndexTag).Index].Value != input.Value)
				{
					this.settings.GetSecondaryValues()[(input.Tag as IndexTag).Index] = new Parameter(input.Value);
					this.RaisePropertyChanged(ResourceStrings.acq());
				}
			}
		}

		/// <summary>
		/// Blank text is skipped. The value and variable go to settings.GetOffsetX(), already
		/// limited to -360 through 360 by the input.
		/// </summary>
		private void OnOffsetXChanged(object sender, ValueChangedEventArgs e)
		{
			if (!this.isSuppressed && !string.IsNullOrWhiteSpace(this.OffsetXInput.Text))
			{
				this.settings.GetOffsetX().Value = this.OffsetXInput.Value;
				this.settings.GetOffsetX().Variable = this.OffsetXInput.Variable;
				this.RaisePropertyChanged(ResourceStrings.acR());
			}
		}

		/// <summary>
		/// Blank text is skipped. The value and variable go to settings.GetOffsetY().
		/// </summary>
		private void OnOffsetYChanged(object sender, ValueChangedEventArgs e)
		{
			if (!this.isSuppressed && !string.IsNullOrWhiteSpace(this.OffsetYInput.Text))
			{
				this.settings.GetOffsetY().Value = this.OffsetYInput.Value;
				this.settings.GetOffsetY().Variable = this.OffsetYInput.Variable;
				this.RaisePropertyChanged(ResourceStrings.acr());
			}
		}

		/// <summary>
		/// Blank text is skipped. The value and variable go to the clearance object of the inner
		/// settings.
		/// </summary>
		private void OnSecondShapeSizeChanged(object sender, ValueChangedEventArgs e)
		{
			if (!this.isSuppressed && !string.IsNullOrWhiteSpace(this.SecondShapeSizeInput.Text))
			{
				this.settings.GetInnerSettings().GetClearance().Value = this.SecondShapeSizeInput.Value;
				this.settings.GetInnerSettings().GetClearance().Variable = this.SecondShapeSizeInput.Variable;
				this.RaisePropertyChanged(ResourceStrings.acS());
			}
		}

		/// <summary>
		/// Blank text is skipped. The value and variable go to the pitch object of the inner
		/// settings.
		/// </summary>
		private void OnFirstShapeSizeChanged(object sender, ValueChangedEventArgs e)
		{
			if (!this.isSuppressed && !string.IsNullOrWhiteSpace(this.FirstShapeSizeInput.Text))
			{
				this.settings.GetInnerSettings().GetPitch().Value = this.FirstShapeSizeInput.Value;
				this.settings.GetInnerSettings().GetPitch().Variable = this.FirstShapeSizeInput.Variable;
				this.RaisePropertyChanged(ResourceStrings.acs());
			}
		}

		private void OnMirrorChanged(object sender, CheckedChangedEventArgs e)
		{
			if (this.isSuppressed)
			{
				return;
			}
			// The alignment is set to AlignLeft first and then replaced for a checked or unchecked
			// state. Any other check state leaves it at AlignLeft.
			this.settings.SetSecondAlignment(Dimensioning.Alignment.AlignLeft);
			if (this.MirrorToggle.CheckState == CheckState.Unchecked)
			{
				this.settings.SetSecondAlignment(Dimensioning.Alignment.AlignCenter);
			}
			else if (this.MirrorToggle.CheckState == CheckState.Checked)
			{
				this.settings.SetSecondAlignment(Dimensioning.Alignment.AlignRight);
			}
			// The refresh follows because the mirror state caps how many secondary inputs are
			// enabled.
			this.RefreshFieldStates();
			this.RaisePropertyChanged(ResourceStrings.acj());
			this.RaisePropertyChanged(ResourceStrings.acT());
		}

		/// <summary>
		/// Same three-step pattern as OnMirrorChanged, applied to the first alignment: AlignLeft as
		/// the fallback, AlignCenter when unchecked and AlignRight when checked. The refresh
		/// follows because this state caps the enabled primary inputs.
		/// </summary>
		private void OnReverseChanged(object sender, CheckedChangedEventArgs e)
		{
			if (!this.isSuppressed)
			{
				this.settings.SetAlignment(Dimensioning.Alignment.AlignLeft);
				if (this.ReverseToggle.CheckState == CheckState.Unchecked)
				{
					this.settings.SetAlignment(Dimensioning.Alignment.AlignCenter);
				}
				else if (this.ReverseToggle.CheckState == CheckState.Checked)
				{
					this.settings.SetAlignment(Dimensioning.Alignment.AlignRight);
				}
				this.RefreshFieldStates();
				this.RaisePropertyChanged(ResourceStrings.acj());
				this.RaisePropertyChanged(ResourceStrings.act());
			}
		}

		/// <summary>
		/// Unchecked means read-only. Checking the box first asks for confirmation in a message
		/// box.
		/// </summary>
		private void OnAutoChanged(object sender, CheckedChangedEventArgs e)
		{
			if (!this.isSuppressed)
			{
				this.IsReadOnly = this.AutoToggle.CheckState == CheckState.Unchecked;
				if (this.AutoToggle.CheckState != CheckState.Unchecked)
				{
					// OK or Yes keep the toggle checked. Any other result, such as Cancel or
					// closing the box, unchecks it again under suppression, so a CheckedChanged
					// raised by that assignment is ignored, and IsReadOnly returns to true.
					switch (MessageBox.Show(ResourceStrings2.pU(), ResourceStrings2.QR(), MessageBoxButton.OKCancel))
					{
					default:
					{
						bool suppressed = this.isSuppressed;
						this.isSuppressed = true;
						this.AutoToggle.CheckState = CheckState.Unchecked;
						this.IsReadOnly = true;
						this.isSuppressed = suppressed;
						break;
					}
					case MessageBoxResult.OK:
					case MessageBoxResult.Yes:
						break;
					}
				}
				// The refresh and ReadOnlyChanged both run whatever answer was given.
				this.RefreshEnabledState();
				this.RaiseReadOnlyChanged(this.IsReadOnly);
			}
		}

		/// <summary>
		/// Selects each count list by tag value, falling back to the first item when the tag is
		/// missing. It runs suppressed, so the selection handlers write nothing, and settings are
		/// updated here only for lists where the fallback changed the value. Example: asking for 3,
		/// 2 and 4 when the third list lacks 4 selects its first item, say tag 1, calls SetLayers
		/// with 1, raises acl, and then raises acj once.
		/// </summary>
		public void SetSelections(int first, int second, int third)
		{
			bool suppressed = this.isSuppressed;
			this.isSuppressed = true;
			bool flag = false;
			// Each list is cleared to -1 before its tag lookup.
			this.FirstParamSelect.SelectedIndex = -1;
			this.SecondParamSelect.SelectedIndex = -1;
			this.FirstParamSelect.SelectedIndex = TaggedItem<int>.GetIndexFromCollection(this.FirstParamSelect.Items, first);
			this.SecondParamSelect.SelectedIndex = TaggedItem<int>.GetIndexFromCollection(this.SecondParamSelect.Items, second);
			this.ThirdParamSelect.SelectedIndex = -1;
			this.ThirdParamSelect.SelectedIndex = TaggedItem<int>.GetIndexFromCollection(this.ThirdParamSelect.Items, third);
			// A lookup that finds no matching tag leaves -1, which these checks turn into the
			// first item.
			if (this.FirstParamSelect.SelectedIndex == -1)
			{
				this.FirstParamSelect.SelectedIndex = 0;
			}
			if (this.SecondParamSelect.SelectedIndex == -1)
			{
				this.SecondParamSelect.SelectedIndex = 0;
			}
			if (this.ThirdParamSelect.SelectedIndex == -1)
			{
				this.ThirdParamSelect.SelectedIndex = 0;
			}
			// The tags actually selected are compared with the requested ones; only a difference
			// reaches settings.
			int num = (int)this.FirstParamSelect.SelectedItem.Tag;
			int num2 = (int)this.SecondParamSelect.SelectedItem.Tag;
			int num3 = (int)this.ThirdParamSelect.SelectedItem.Tag;
			if (first != num)
			{
				flag = true;
				this.settings.SetColumns(new Parameter(num));
				this.RaisePropertyChanged(ResourceStrings.acM());
			}
			if (second != num2)
			{
				flag = true;
				this.settings.SetRows(new Parameter(num2));
				this.RaisePropertyChanged(ResourceStrings.acL());
			}
			if (third != num3)
			{
				flag = true;
				this.settings.SetLayers(new Parameter(num3));
				this.RaisePropertyChanged(ResourceStrings.acl());
			}
			// acj is raised once however many of the three lists changed.
			if (flag)
			{
				this.RaisePropertyChanged(ResourceStrings.acj());
			}
			this.isSuppressed = suppressed;
		}

		/// <summary>
		/// In the locked branch (auto toggle visible, enabled and unchecked, and ShowHints set), it
		/// disables the labels, lists, toggles and all value inputs and gives them the
		/// ResourceStrings2.Ql() hint. Otherwise it re-enables everything with the CachedText004
		/// hint and limits the enabled primary and secondary inputs by count. Both branches finish
		/// with RefreshFieldStates.
		/// </summary>
		public void RefreshEnabledState()
		{
			if (this.AutoToggle.IsVisible && this.AutoToggle.IsEnabled && this.AutoToggle.CheckState == CheckState.Unchecked && this.ShowHints)
			{
				this.EditingEnabledChanged?.Invoke(this, false);
				this.MarkerStyleLabel.IsEnabled = false;
				this.FirstParamLabel.IsEnabled = false;
				this.SecondParamLabel.IsEnabled = false;
				this.ThirdParamLabel.IsEnabled = false;
				this.PatternNoteLabel.IsEnabled = false;
				this.ModeSelect.IsEnabled = false;
				this.ModeSelect.HintText = ResourceStrings2.Ql();
				this.MarkerStyleSelect.IsEnabled = false;
				this.MarkerStyleSelect.HintText = ResourceStrings2.Ql();
				this.FirstParamSelect.IsEnabled = false;
				this.FirstParamSelect.HintText = ResourceStrings2.Ql();
				this.SecondParamSelect.IsEnabled = false;
				this.SecondParamSelect.HintText = ResourceStrings2.Ql();
				this.ThirdParamSelect.IsEnabled = false;
				this.ThirdParamSelect.HintText = ResourceStrings2.Ql();
				this.ReverseToggle.IsEnabled = false;
				this.ReverseToggle.HintText = ResourceStrings2.Ql();
				this.MirrorToggle.IsEnabled = false;
				this.MirrorToggle.HintText = ResourceStrings2.Ql();
				// In the locked branch, the shape lists stay usable only when SectionSelect is
				// past its first item.
				if (this.SectionSelect.SelectedIndex == 0)
				{
					this.FirstShapeSelect.IsEnabled = false;
					this.FirstShapeSelect.HintText = ResourceStrings2.Ql();
					this.SecondShapeSelect.IsEnabled = false;
					this.SecondShapeSelect.HintText = ResourceStrings2.Ql();
				}
				else
				{
					this.FirstShapeSelect.IsEnabled = true;
					this.FirstShapeSelect.HintText = ResourceStrings.CachedText004();
					this.SecondShapeSelect.IsEnabled = true;
					this.SecondShapeSelect.HintText = ResourceStrings.CachedText004();
				}
				for (int i = 0; i < this.primaryInputs.Count; i++)
				{
					this.primaryLabels[i].IsEnabled = false;
					FastenerEnumMappings.SetManyValuesState(this.primaryInputs[i], false);
					this.primaryInputs[i].HintText = ResourceStrings2.Ql();
				}
				for (int j = 0; j < this.secondaryInputs.Count; j++)
				{
					this.secondaryLabels[j].IsEnabled = false;
					FastenerEnumMappings.SetManyValuesState(this.secondaryInputs[j], false);
					this.secondaryInputs[j].HintText = ResourceStrings2.Ql();
				}
				foreach (StaticTextControl item in this.sizeLabels)
				{
					item.IsEnabled = false;
					item.HintText = ResourceStrings2.Ql();
				}
				foreach (NumericInputControl item2 in this.sizeInputs)
				{
					item2.IsEnabled = false;
					item2.HintText = ResourceStrings2.Ql();
				}
			}
			else
			{
				this.EditingEnabledChanged?.Invoke(this, true);
				this.MarkerStyleLabel.IsEnabled = true;
				this.FirstParamLabel.IsEnabled = true;
				this.SecondParamLabel.IsEnabled = true;
				this.ThirdParamLabel.IsEnabled = true;
				this.PatternNoteLabel.IsEnabled = true;
				this.ModeSelect.IsEnabled = true;
				this.ModeSelect.HintText = ResourceStrings.CachedText004();
				this.MarkerStyleSelect.IsEnabled = true;
				this.MarkerStyleSelect.HintText = ResourceStrings.CachedText004();
				this.FirstParamSelect.IsEnabled = true;
				this.FirstParamSelect.HintText = ResourceStrings.CachedText004();
				this.SecondParamSelect.IsEnabled = true;
				this.SecondParamSelect.HintText = ResourceStrings.CachedText004();
				this.ThirdParamSelect.IsEnabled = true;
				this.ThirdParamSelect.HintText = ResourceStrings.CachedText004();
				this.ReverseToggle.IsEnabled = true;
				this.ReverseToggle.HintText = ResourceStrings.CachedText004();
				this.MirrorToggle.IsEnabled = true;
				this.MirrorToggle.HintText = ResourceStrings.CachedText004();
				this.FirstShapeSelect.IsEnabled = true;
				this.FirstShapeSelect.HintText = ResourceStrings.CachedText004();
				this.SecondShapeSelect.IsEnabled = true;
				this.SecondShapeSelect.HintText = ResourceStrings.CachedText004();
				// Enabled primary count: tag minus one, forced to 1 while reverse is unchecked, to
				// 0 when the tag is 1 or less, and to 1 for displaced kinds, each later rule
				// overriding the earlier ones. Example: tag 5 with reverse checked in a linear
				// pattern gives 4 enabled inputs (indexes 0 to 3) and 3 disabled; with reverse
				// unchecked it gives 1. The count must stay at or below seven, the size of the
				// lists.
				int num2 = (int)this.FirstParamSelect.SelectedItem.Tag - 1;
				if (this.ReverseToggle.CheckState == CheckState.Unchecked)
				{
					num2 = 1;
				}
				if ((int)this.FirstParamSelect.SelectedItem.Tag <= 1)
				{
					num2 = 0;
				}
				if ((PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.DisplacedTwoHoles || (PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.DisplacedThreeHoles)
				{
					num2 = 1;
				}
				// ReverseToggle is disabled when the first tag is 2 or less, or when at most one
				// input is enabled while MirrorToggle is checked.
				if ((num2 <= 1 && this.MirrorToggle.CheckState == CheckState.Checked) || (int)this.FirstParamSelect.SelectedItem.Tag <= 2)
				{
					this.ReverseToggle.IsEnabled = false;
				}
				else
				{
					this.ReverseToggle.IsEnabled = true;
				}
				// Inputs below the count are switched on through
				// FastenerEnumMappings.SetManyValuesState and the rest switched off, and both keep
				// the CachedText004 hint.
				for (int k = 0; k < num2; k++)
				{
					this.primaryLabels[k].IsEnabled = true;
					FastenerEnumMappings.SetManyValuesState(this.primaryInputs[k], true);
					this.primaryInputs[k].HintText = ResourceStrings.CachedText004();
				}
				for (int l = num2; l < this.primaryInputs.Count; l++)
				{
					this.primaryLabels[l].IsEnabled = false;
					FastenerEnumMappings.SetManyValuesState(this.primaryInputs[l], false);
					this.primaryInputs[l].HintText = ResourceStrings.CachedText004();
				}
				// Same rules for the secondary side, driven by SecondParamSelect and MirrorToggle.
				// MirrorToggle is disabled when that tag is 2 or less, or when at most one input
				// is enabled while it is checked.
				int num3 = (int)this.SecondParamSelect.SelectedItem.Tag - 1;
				if (this.MirrorToggle.CheckState == CheckState.Unchecked)
				{
					num3 = 1;
				}
				if ((int)this.SecondParamSelect.SelectedItem.Tag <= 1)
				{
					num3 = 0;
				}
				if ((PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.DisplacedTwoHoles || (PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.DisplacedThreeHoles)
				{
					num3 = 1;
				}
				if ((num3 <= 1 && this.MirrorToggle.CheckState == CheckState.Checked) || (int)this.SecondParamSelect.SelectedItem.Tag <= 2)
				{
					this.MirrorToggle.IsEnabled = false;
				}
				else
				{
					this.MirrorToggle.IsEnabled = true;
				}
				for (int m = 0; m < num3; m++)
				{
					this.secondaryLabels[m].IsEnabled = true;
					FastenerEnumMappings.SetManyValuesState(this.secondaryInputs[m], true);
					this.secondaryInputs[m].HintText = ResourceStrings.CachedText004();
				}
				for (int n = num3; n < this.secondaryInputs.Count; n++)
				{
					this.secondaryLabels[n].IsEnabled = false;
					FastenerEnumMappings.SetManyValuesState(this.secondaryInputs[n], false);
					this.secondaryInputs[n].HintText = ResourceStrings.CachedText004();
				}
				foreach (StaticTextControl item3 in this.sizeLabels)
				{
					item3.IsEnabled = true;
					item3.HintText = ResourceStrings.CachedText004();
				}
				foreach (NumericInputControl item4 in this.sizeInputs)
				{
					item4.IsEnabled = true;
					item4.HintText = ResourceStrings.CachedText004();
				}
			}
			// RefreshFieldStates runs afterwards, so its per-kind rules apply over the states set
			// here.
			this.RefreshFieldStates();
		}

		/// <summary>
		/// The locked branch only switches the shape size field that matches the kind, then
		/// returns. Otherwise it sets enablement per pattern kind and then recounts the enabled
		/// primary and secondary inputs for every kind. It requires ModeSelect, both shape lists
		/// and the three count lists to have a selected item.
		/// </summary>
		public void RefreshFieldStates()
		{
			if (this.AutoToggle.IsVisible && this.AutoToggle.IsEnabled && this.AutoToggle.CheckState == CheckState.Unchecked && this.ShowHints)
			{
				// Linear and displaced kinds check the first shape list and the circular kind
				// checks the second, while None changes nothing in this branch.
				if ((PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.Linear || (PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.LinearAround || (PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.DisplacedTwoHoles || (PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.DisplacedThreeHoles)
				{
					// The size field is disabled when shape ToPlaneForward is chosen and enabled for any
					// other shape.
					if ((ShapeKind)this.FirstShapeSelect.SelectedItem.Tag == ShapeKind.ToPlaneForward)
					{
						this.FirstShapeSizeLabel.IsEnabled = false;
						this.FirstShapeSizeInput.IsEnabled = false;
					}
					else
					{
						this.FirstShapeSizeLabel.IsEnabled = true;
						this.FirstShapeSizeInput.IsEnabled = true;
					}
				}
				else if ((PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.Circular)
				{
					if ((ShapeKind)this.SecondShapeSelect.SelectedItem.Tag == ShapeKind.ToPlaneForward)
					{
						this.SecondShapeSizeLabel.IsEnabled = false;
						this.SecondShapeSizeInput.IsEnabled = false;
					}
					else
					{
						this.SecondShapeSizeLabel.IsEnabled = true;
						this.SecondShapeSizeInput.IsEnabled = true;
					}
				}
				return;
			}
			// Linear and displaced kinds enable the note, both toggles and every value row, turn
			// OffsetY off, and gate the first shape size by the first shape.
			if ((PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.Linear || (PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.LinearAround || (PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.DisplacedTwoHoles || (PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.DisplacedThreeHoles)
			{
				this.PatternNoteLabel.IsEnabled = true;
				this.ReverseToggle.IsEnabled = true;
				this.MirrorToggle.IsEnabled = true;
				for (int i = 0; i < this.primaryInputs.Count; i++)
				{
					this.primaryLabels[i].IsEnabled = true;
					this.primaryInputs[i].IsEnabled = true;
				}
				for (int j = 0; j < this.secondaryInputs.Count; j++)
				{
					this.secondaryLabels[j].IsEnabled = true;
					this.secondaryInputs[j].IsEnabled = true;
				}
				// OffsetY is used only by the circular kind.
				this.OffsetYLabel.IsEnabled = false;
				this.OffsetYInput.IsEnabled = false;
				if ((ShapeKind)this.FirstShapeSelect.SelectedItem.Tag == ShapeKind.ToPlaneForward)
				{
					this.FirstShapeSizeLabel.IsEnabled = false;
					this.FirstShapeSizeInput.IsEnabled = false;
				}
				else
				{
					this.FirstShapeSizeLabel.IsEnabled = true;
					this.FirstShapeSizeInput.IsEnabled = true;
				}
			}
			else if ((PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.Circular)
			{
				// Circular disables the value rows, note and toggles, enables OffsetY, and gates
				// the second shape size by the second shape.
				this.PatternNoteLabel.IsEnabled = false;
				this.ReverseToggle.IsEnabled = false;
				this.MirrorToggle.IsEnabled = false;
				for (int k = 0; k < this.primaryInputs.Count; k++)
				{
					this.primaryLabels[k].IsEnabled = false;
					this.primaryInputs[k].IsEnabled = false;
				}
				for (int l = 0; l < this.secondaryInputs.Count; l++)
				{
					this.secondaryLabels[l].IsEnabled = false;
					this.secondaryInputs[l].IsEnabled = false;
				}
				this.OffsetYLabel.IsEnabled = true;
				this.OffsetYInput.IsEnabled = true;
				if ((ShapeKind)this.SecondShapeSelect.SelectedItem.Tag == ShapeKind.ToPlaneForward)
				{
					this.SecondShapeSizeLabel.IsEnabled = false;
					this.SecondShapeSizeInput.IsEnabled = false;
				}
				else
				{
					this.SecondShapeSizeLabel.IsEnabled = true;
					this.SecondShapeSizeInput.IsEnabled = true;
				}
			}
			else if ((PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.None)
			{
				// None disables the same rows, OffsetY and the second shape size; both shape
				// branches below set false.
				this.PatternNoteLabel.IsEnabled = false;
				this.ReverseToggle.IsEnabled = false;
				this.MirrorToggle.IsEnabled = false;
				for (int m = 0; m < this.primaryInputs.Count; m++)
				{
					this.primaryLabels[m].IsEnabled = false;
					this.primaryInputs[m].IsEnabled = false;
				}
				for (int n = 0; n < this.secondaryInputs.Count; n++)
				{
					this.secondaryLabels[n].IsEnabled = false;
					this.secondaryInputs[n].IsEnabled = false;
				}
				this.OffsetYLabel.IsEnabled = false;
				this.OffsetYInput.IsEnabled = false;
				if ((ShapeKind)this.SecondShapeSelect.SelectedItem.Tag == ShapeKind.ToPlaneForward)
				{
					this.SecondShapeSizeLabel.IsEnabled = false;
					this.SecondShapeSizeInput.IsEnabled = false;
				}
				else
				{
					this.SecondShapeSizeLabel.IsEnabled = false;
					this.SecondShapeSizeInput.IsEnabled = false;
				}
			}
			// These counting steps run for every kind after the per-kind block, so the toggles'
			// IsEnabled and the SetManyValuesState calls set here come last, even for Circular and
			// None.
			int num = 0;
			if (this.FirstParamSelect.SelectedItem != null)
			{
				num = (int)this.FirstParamSelect.SelectedItem.Tag - 1;
			}
			if (this.ReverseToggle.CheckState == CheckState.Unchecked)
			{
				num = 1;
			}
			if ((int)this.FirstParamSelect.SelectedItem.Tag <= 1)
			{
				num = 0;
			}
			if ((PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.DisplacedTwoHoles || (PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.DisplacedThreeHoles)
			{
				num = 1;
			}
			// ReverseToggle is disabled when the first tag is 2 or less, or when at most one
			// primary input is enabled while ReverseToggle itself is checked.
			if ((num <= 1 && this.ReverseToggle.CheckState == CheckState.Checked) || (int)this.FirstParamSelect.SelectedItem.Tag <= 2)
			{
				this.ReverseToggle.IsEnabled = false;
			}
			else
			{
				this.ReverseToggle.IsEnabled = true;
			}
			for (int num2 = 0; num2 < num; num2++)
			{
				this.primaryLabels[num2].IsEnabled = true;
				FastenerEnumMappings.SetManyValuesState(this.primaryInputs[num2], true);
			}
			for (int num3 = num; num3 < this.primaryInputs.Count; num3++)
			{
				this.primaryLabels[num3].IsEnabled = false;
				FastenerEnumMappings.SetManyValuesState(this.primaryInputs[num3], false);
			}
			// Secondary count with the same overriding rules, driven by SecondParamSelect and
			// MirrorToggle.
			int num4 = (int)this.SecondParamSelect.SelectedItem.Tag - 1;
			if (this.MirrorToggle.CheckState == CheckState.Unchecked)
			{
				num4 = 1;
			}
			if ((int)this.SecondParamSelect.SelectedItem.Tag <= 1)
			{
				num4 = 0;
			}
			if ((PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.DisplacedTwoHoles || (PatternKind)this.ModeSelect.SelectedItem.Tag == PatternKind.DisplacedThreeHoles)
			{
				num4 = 1;
			}
			if ((num4 <= 1 && this.MirrorToggle.CheckState == CheckState.Checked) || (int)this.SecondParamSelect.SelectedItem.Tag <= 2)
			{
				this.MirrorToggle.IsEnabled = false;
			}
			else
			{
				this.MirrorToggle.IsEnabled = true;
			}
			for (int num5 = 0; num5 < num4; num5++)
			{
				this.secondaryLabels[num5].IsEnabled = true;
				FastenerEnumMappings.SetManyValuesState(this.secondaryInputs[num5], true);
			}
			for (int num6 = num4; num6 < this.secondaryInputs.Count; num6++)
			{
				this.secondaryLabels[num6].IsEnabled = false;
				FastenerEnumMappings.SetManyValuesState(this.secondaryInputs[num6], false);
			}
		}

		/// <summary>
		/// The Raise helpers use null-conditional invocation, so an event with no subscribers is
		/// skipped without error.
		/// </summary>
		private void RaisePropertyChanged(string propertyName)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		private void RaiseNoteChanged(string propertyName)
		{
			this.NoteChanged?.Invoke(this, propertyName);
		}

		private void RaiseCaptionChanged(string propertyName)
		{
			this.CaptionChanged?.Invoke(this, propertyName);
		}

		private void RaiseInnerValueChanged(double value)
		{
			this.InnerValueChanged?.Invoke(this, value);
		}

		private void RaiseReadOnlyChanged(bool value)
		{
			this.ReadOnlyChanged?.Invoke(this, value);
		}

		private void RaiseSectionIndexChanged(int value)
		{
			this.SectionIndexChanged?.Invoke(this, value);
		}
	}
}
