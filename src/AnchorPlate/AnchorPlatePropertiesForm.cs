/*
 * Edits an anchor plate's data in a tabbed dialog. It builds a header, a help host panel, four
 * fixed parameter tabs and an optional settings tab, then uses LoadFrom to copy an AnchorPlateData
 * into the controls. When one of the four parameter panels reports a change, its handler copies
 * that tab's controls back into the plate with a Push method, updates the selected favorite's
 * payload, refreshes the help panel and raises PropertyChanged. IsUpdating and _isRefreshing are
 * shared guards that stop these handlers while controls are being filled by code. Every property
 * here reads or writes a control directly, so the controls must exist before LoadFrom runs, and
 * several setters rely on others having been set first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using A;
using a;
using c;
using D;
using e;
using E;
using F;
using g;
using h;
using H;
using i;
using J;
using L;
using m;
using q;
using Strings;
using TFlex.Dialogs;
using TFlex.Model;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Plugins.AnchorPlates.Controls.Favorites;
using WELBETOR.RalreRio.Presentation.Controls.Contracts;
using ModelContext = Bootstrap.IResolver;

namespace AnchorPlate
{
    /// <summary>
    /// Properties read and write the controls, the edited plate lives in m_platePropertyBag, and
    /// listeners using INotifyPropertyChanged are notified only after the plate and the favorite
    /// have been updated.
    /// </summary>
    internal class AnchorPlatePropertiesForm : FavoriteItemDialogBase<AnchorPlateFavoriteItemPayload>, INotifyPropertyChanged
    {
        /// <summary>
        /// The plate being edited. The constructor replaces the initial empty instance with its
        /// argument, and LoadFrom replaces it again, using a new instance when given null.
        /// </summary>
        private AnchorPlateData m_platePropertyBag = new();

        /// <summary>
        /// Kept from the constructor and handed to the settings panel by SetSource once the
        /// controls exist.
        /// </summary>
        private readonly FragmentSet _size;

        /// <summary>
        /// Derived once from the command mode by ToDialogMode and passed to the hole-pattern
        /// controller when that controller is created.
        /// </summary>
        private readonly DialogMode _anchorGroup;

        /// <summary>
        /// While this is true, RaisePropertyChanged drops every notification, whatever the property
        /// name.
        /// </summary>
        private bool _propertyChangedEventsIsEnabled;

        /// <summary>
        /// Backing value for IsSettingsTabVisible. CreateTabs also reads it to decide whether the
        /// settings tab is shown at first.
        /// </summary>
        private bool _isSettingsTabVisible;

        /// <summary>
        /// Created once in CreateTabs and kept while it is removed from the tab control, so the
        /// visibility setter can add the same instance back.
        /// </summary>
        private Tab _settingsTab;

        /// <summary>
        /// Set only around ParameterPanel.Refresh calls. OnParameterPanelPropertyChanged checks it,
        /// so events raised by a refresh are neither pushed into the plate nor passed on.
        /// </summary>
        private bool _isRefreshing;

        /// <summary>
        /// Help host panel placed above the tabs. RefreshHostContent sends it the active page key
        /// and current plate values, and Dispose releases it after the base.
        /// </summary>
        private HostPanel _damper;

        /// <summary>
        /// Help page key sent to the host panel. It starts on the key mapped to the parameters tab
        /// and changes only in OnSelectedTabChanged.
        /// </summary>
        private string _activePageKey = ParameterKind.Yi;

        /// <summary>
        /// Step order matters here. The plate must be stored before a favorite is applied to it,
        /// the controls must exist before LoadFrom writes into them, and LoadFrom needs the host
        /// panel for its final refresh. For example, with PrimaryMode.Default and
        /// CommandMode.Create, the current favorite's payload is first copied into the given plate
        /// and then shown. With CommandMode.Edit, the plate is shown as given.
        /// </summary>
        public AnchorPlatePropertiesForm(ModelContext context, AnchorPlateData anchorPlate, FragmentSet size, PrimaryMode primaryMode, CommandMode commandMode)
            : base(context, StringPool.LazyText145())
        {
            IsLocked = false;
            m_platePropertyBag = anchorPlate;
            _size = size;
            _anchorGroup = ToDialogMode(commandMode);

            // Only the Default primary mode looks up the current favorite. Other modes neither
            // read nor apply one.
            if (primaryMode == global::AnchorPlate.PrimaryMode.Default)
            {
                FavoriteItem<AnchorPlateFavoriteItemPayload> favoriteItem =
                    base.A().b()?.b() as FavoriteItem<AnchorPlateFavoriteItemPayload>;

                // Edit keeps the plate's own values. Every other command mode lets the favorite's
                // payload overwrite them, and a missing favorite passes a null payload to the
                // extension.
                if (commandMode != CommandMode.Edit)
                    AnchorPlateFavoriteExtensions.ApplyAnchorPlateFavorite(AnchorPlate, favoriteItem?.Payload);
            }

            InitializeForms(context, primaryMode);
            LoadFrom(m_platePropertyBag);
            SetSource(_size);

            // The refresh runs with _isRefreshing set, so the parameter panel's change handler
            // neither pushes the loaded values back nor notifies listeners.
            _isRefreshing = true;
            ParameterPanel.Refresh();
            _isRefreshing = false;
        }

        public bool IsLocked { get; set; }

        /// <summary>
        /// True while LoadFrom fills the controls. Every panel handler returns early while it is
        /// set, so writes made by code are not pushed back into a half-loaded plate.
        /// </summary>
        public bool IsUpdating { get; set; }

        public TabControl TabControl { get; set; }

        /// <summary>
        /// The plate tab's panel. Its change handler is the only one that also checks
        /// _isRefreshing.
        /// </summary>
        public SizingPanel ParameterPanel { get; set; }

        public ParameterPanel2 MiddleHolePanel { get; set; }

        public ParameterPanel TopEdgeAndCylinderPanel { get; set; }

        /// <summary>
        /// Built with the dialog mode from ToDialogMode. Every hole-pattern setter forces it
        /// writable for the duration of its write.
        /// </summary>
        public ParameterDialogController HolePatternPanel { get; set; }

        public SettingsPanelModel SettingsPanel { get; set; }

        /// <summary>
        /// Header list of model objects, assigned only during construction. The header form,
        /// ResetForm and AddModelObject all reach it through a HeaderView cast.
        /// </summary>
        public HeaderItem HeaderControl { get; private set; }

        /// <summary>
        /// Setting a new plate only swaps the reference and raises a change. It does not reload the
        /// controls, which is done by LoadFrom.
        /// </summary>
        public AnchorPlateData AnchorPlate
        {
            get => m_platePropertyBag;
            set
            {
                m_platePropertyBag = value;
                RaisePropertyChanged(StringPool.LazyText10());
            }
        }

        /// <summary>
        /// Reads the settings panel's enable toggle. Only Checked gives true, so an indeterminate
        /// toggle counts as false.
        /// </summary>
        public bool GetCheckState()
        {
            return SettingsPanel.GetEnableToggle().CheckState == CheckState.Checked;
        }

        /// <summary>
        /// Writes the toggle and raises a change. RaisePropertyChanged does not check IsUpdating,
        /// so this call notifies listeners even in the middle of LoadFrom.
        /// </summary>
        public void SetCheckState(bool value)
        {
            SettingsPanel.GetEnableToggle().CheckState = value ? CheckState.Checked : CheckState.Unchecked;
            RaisePropertyChanged(StringPool.LazyText11());
        }

        /// <summary>
        /// Goes through the parameter panel's item source. The getter casts whatever that source
        /// returns, and the setter selects by the value's name rather than by the object.
        /// </summary>
        internal FavoriteSelection SelectedMaterial
        {
            get => (FavoriteSelection)ParameterPanel.GetItemSource().A();
            set => ParameterPanel.GetItemSource().A(value.GetName());
        }

        /// <summary>
        /// The settings tab is added or removed only when needed, so repeated sets do not duplicate
        /// it. Hiding it also clears the settings check, which raises that change.
        /// </summary>
        public bool IsSettingsTabVisible
        {
            get => _isSettingsTabVisible;
            set
            {
                _isSettingsTabVisible = value;

                if (_isSettingsTabVisible)
                {
                    if (TabControl.Tabs.Contains(_settingsTab) is false)
                        TabControl.Tabs.Add(_settingsTab);
                }
                else
                {
                    if (TabControl.Tabs.Contains(_settingsTab))
                        TabControl.Tabs.Remove(_settingsTab);
                }

                if (_isSettingsTabVisible is false)
                    SetCheckState(false);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns without raising when no handler is attached or when
        /// _propertyChangedEventsIsEnabled is true. IsUpdating is not checked here.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged is null || _propertyChangedEventsIsEnabled)
                return;

            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Base-class hook for a loaded favorite. The payload is applied to the current plate in
        /// place, and LoadFrom then rewrites every control from it. A null plate skips everything,
        /// including the notification.
        /// </summary>
        protected override void OnFavoriteItemLoaded(FavoriteItem<AnchorPlateFavoriteItemPayload> item)
        {
            if (AnchorPlate == null)
                return;

            AnchorPlateFavoriteExtensions.ApplyAnchorPlateFavorite(AnchorPlate, item.Payload);
            LoadFrom(m_platePropertyBag);

            // Guarded the same way as the constructor's refresh. The single notification at the
            // end covers the whole favorite.
            _isRefreshing = true;
            ParameterPanel.Refresh();
            _isRefreshing = false;

            RaisePropertyChanged(StringPool.LazyText11());
        }

        /// <summary>
        /// Builds everything in dependency order. The host panel comes first because the grid
        /// embeds it, then the five panel models because CreateTabs takes their grids, then the
        /// tabs. Handlers are attached last, because SubscribeEvents uses TabControl. The header
        /// form is appended before the main form.
        /// </summary>
        private void InitializeForms(ModelContext context, PrimaryMode primaryMode)
        {
            // An extra form is appended first, but only in the Default primary mode.
            if (primaryMode == global::AnchorPlate.PrimaryMode.Default)
                AppendForm(kT);

            CreateHostPanel();

            ParameterPanel = new SizingPanel(context);
            HolePatternPanel = new ParameterDialogController(_anchorGroup);
            MiddleHolePanel = new ParameterPanel2();
            TopEdgeAndCylinderPanel = new ParameterPanel();
            SettingsPanel = new SettingsPanelModel(true);
            HeaderControl = new HeaderItem(FormCaptions.G() + StringPool.LazyText146(), null, true, 0d);

            ControlsWindowForm headerForm = new ControlsWindowForm(StringPool.LazyText147());
            headerForm.Caption = FormCaptions.G();
            headerForm.Controls.Add(((HeaderView<ModelObject[]>)HeaderControl).GetControl());
            AppendBaseForm(headerForm);

            CreateTabs();

            // The grid places the help host panel at (0, 0) and the tab control at (1, 0).
            GridControl grid = new GridControl(StringPool.LazyText148(), 3, 1);
            grid.SetControl(0, 0, _damper.GetControl());
            grid.SetControl(1, 0, TabControl);

            ControlsWindowForm mainForm = new ControlsWindowForm(StringPool.LazyText149());
            mainForm.Controls.Add(grid);
            mainForm.Caption = Strings2.gD();

            // Handlers are attached before the constructor calls LoadFrom, so the load's writes do
            // raise panel events. IsUpdating is what keeps those events from being pushed.
            SubscribeEvents();
            AppendBaseForm(mainForm);
        }

        /// <summary>
        /// Create, Copy and Edit all give DialogMode.Normal, Preview gives ReadOnly, and None stays
        /// None. Any other value throws ArgumentOutOfRangeException. For example, CommandMode.Copy
        /// becomes DialogMode.Normal.
        /// </summary>
        private static DialogMode ToDialogMode(CommandMode commandMode)
        {
            switch (commandMode)
            {
                case CommandMode.None:
                    return DialogMode.None;
                case CommandMode.Create:
                case CommandMode.Copy:
                case CommandMode.Edit:
                    return DialogMode.Normal;
                case CommandMode.Preview:
                    return DialogMode.ReadOnly;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The header handler is attached through AddChangedHandler and the hole-pattern controller
        /// through AddPropertyChanged. The other three panels expose plain PropertyChanged events.
        /// </summary>
        private void SubscribeEvents()
        {
            TabControl.SelectedTabChanged += OnSelectedTabChanged;
            ((HeaderView<ModelObject[]>)HeaderControl).AddChangedHandler(new EventHandler<HeaderEventArgs>(OnHeaderChanged));
            ParameterPanel.PropertyChanged += OnParameterPanelPropertyChanged;
            MiddleHolePanel.PropertyChanged += OnMiddleHolePanelPropertyChanged;
            TopEdgeAndCylinderPanel.PropertyChanged += OnTopEdgeAndCylinderPanelPropertyChanged;
            HolePatternPanel.AddPropertyChanged(OnHolePatternPanelPropertyChanged);
            SettingsPanel.PropertyChanged += OnSettingsPanelPropertyChanged;
        }

        /// <summary>
        /// Each tab's Tag holds a Phase set in CreateTabs. Pause and Stop keep the previous page
        /// key, so the top-edge-and-cylinder and settings tabs show the help of the tab opened before them. Any tag
        /// outside these five throws.
        /// </summary>
        private void OnSelectedTabChanged(object sender, TabControlSelectedTabChangedEventArgs e)
        {
            switch ((Phase)e.SelectedTab.Tag)
            {
                case Phase.Idle:
                    _activePageKey = ParameterKind.Yi;
                    break;
                case Phase.Start:
                    _activePageKey = ParameterKind.YJ;
                    break;
                case Phase.Running:
                    _activePageKey = ParameterKind.Yj;
                    break;
                case Phase.Pause:
                case Phase.Stop:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // The help content is rebuilt even when the key stayed the same, as it does for the
            // Pause and Stop tabs.
            RefreshHostContent();
        }

        /// <summary>Empties the head's list of placed-on objects (the command's batch is finished).</summary>
        internal void ResetForm()
        {
            ((HeaderView<ModelObject[]>)HeaderControl).Clear();
        }

        /// <summary>
        /// Adds one object to the header's list. ResetForm clears the whole list.
        /// </summary>
        public void AddModelObject(ModelObject modelObject)
        {
            ((HeaderView<ModelObject[]>)HeaderControl).AddObject(modelObject);
        }

        private void OnHeaderStateChanged(object sender, HeaderEventArgs e)
        {
        }

        private void CreateTabs()
        {
            // Each tab gets a Phase tag here that OnSelectedTabChanged maps to a help page key.
            // The first three tabs use Idle, Start and Running, and the last two use Pause and
            // Stop.
            TabControl = new TabControl(StringPool.LazyText150());

            // Each tab shows the grid its panel model exposes and takes its label from Strings2.
            Tab parametersTab = new Tab { Control = ParameterPanel.GetLayoutGrid() };
            parametersTab.Control.Label = Strings2.Fl();
            parametersTab.Tag = Phase.Idle;

            Tab holePatternTab = new Tab { Control = HolePatternPanel.GetGrid() };
            holePatternTab.Control.Label = Strings2.Bm();
            holePatternTab.Tag = Phase.Start;

            Tab middleHoleTab = new Tab { Control = MiddleHolePanel.GetMainGrid() };
            middleHoleTab.Control.Label = Strings2.bE();
            middleHoleTab.Tag = Phase.Running;

            Tab topEdgeAndCylinderTab = new Tab { Control = TopEdgeAndCylinderPanel.GetMainGrid() };
            topEdgeAndCylinderTab.Control.Label = Strings2.HG();
            topEdgeAndCylinderTab.Tag = Phase.Pause;

            // The settings tab is built even when it starts hidden, so IsSettingsTabVisible can
            // add or remove this one instance later.
            _settingsTab = new Tab();
            _settingsTab.Control = SettingsPanel.GetLayoutGrid();
            _settingsTab.Control.Label = Strings2.HT();
            _settingsTab.Tag = Phase.Stop;

            // The four fixed tabs are added in order, so the settings tab, when shown, comes after
            // them.
            TabControl.Tabs.Add(parametersTab);
            TabControl.Tabs.Add(holePatternTab);
            TabControl.Tabs.Add(middleHoleTab);
            TabControl.Tabs.Add(topEdgeAndCylinderTab);

            // _isSettingsTabVisible is still false during construction unless it was set earlier, so the
            // settings tab normally starts hidden.
            if (_isSettingsTabVisible)
                TabControl.Tabs.Add(_settingsTab);
        }

        /// <summary>
        /// Copies every control into the plate, then refreshes the help panel. Unlike the panel
        /// handlers, it neither updates the favorite nor raises PropertyChanged.
        /// </summary>
        public void ReloadAll()
        {
            PushAll();
            RefreshHostContent();
        }

        /// <summary>
        /// The base is disposed first and the help host panel after it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            
            _damper.Dispose();
        }

        /// <summary>
        /// Public entry point that calls the base class's parameterless Dispose.
        /// </summary>
        public void DisposeForm()
        {
            base.Dispose();
        }

        /// <summary>
        /// Copies the plate tab's controls into the plate. BoreholeThreadParameter is not part of
        /// this set, and the settings check is stored only by OnSettingsPanelPropertyChanged.
        /// </summary>
        internal void PushToPlate()
        {
            m_platePropertyBag.A(PlateForm);
            m_platePropertyBag.A(PlateHeightParameter);
            m_platePropertyBag.a(PlateWidth1Parameter);
            m_platePropertyBag.B(PlateWidth2Parameter);
            m_platePropertyBag.b(PlateLengthParameter);
            m_platePropertyBag.C(PlateDepthParameter);
            m_platePropertyBag.c(PlateThicknessParameter);
            m_platePropertyBag.A(OuterEdgeType);
            m_platePropertyBag.D(OuterEdgeDistanceParameter);
            // SelectedMaterial is converted to its string form before storing. LoadFrom converts
            // back with a cast to FavoriteSelection.
            m_platePropertyBag.A((string)SelectedMaterial);
            m_platePropertyBag.A(ThirdChoice);
        }

        /// <summary>
        /// Copies the hole-pattern tab into the plate. Both distance arrays are written at indices
        /// 0 to 6, so each must hold at least seven entries.
        /// </summary>
        internal void PushAdvancedValues()
        {
            m_platePropertyBag.j().A(HoleLayout);
            m_platePropertyBag.j().A(InsertMode);
            m_platePropertyBag.j().A(FirstAxisCountParameter);
            m_platePropertyBag.j().a(SecondAxisCountParameter);
            m_platePropertyBag.j().B(ThirdAxisCountParameter);
            m_platePropertyBag.j().A(FirstAxisDistancesAlike);
            m_platePropertyBag.j().a(SecondAxisDistancesAlike);

            // The seven first-axis inputs go to indices 0 to 6 in order. The second-axis block
            // below follows the same pattern.
            m_platePropertyBag.j().C()[0] = FirstAxisDistance1Parameter;
            m_platePropertyBag.j().C()[1] = FirstAxisDistance2Parameter;
            m_platePropertyBag.j().C()[2] = FirstAxisDistance3Parameter;
            m_platePropertyBag.j().C()[3] = FirstAxisDistance4Parameter;
            m_platePropertyBag.j().C()[4] = FirstAxisDistance5Parameter;
            m_platePropertyBag.j().C()[5] = FirstAxisDistance6Parameter;
            m_platePropertyBag.j().C()[6] = FirstAxisDistance7Parameter;

            m_platePropertyBag.j().c()[0] = SecondAxisDistance1Parameter;
            m_platePropertyBag.j().c()[1] = SecondAxisDistance2Parameter;
            m_platePropertyBag.j().c()[2] = SecondAxisDistance3Parameter;
            m_platePropertyBag.j().c()[3] = SecondAxisDistance4Parameter;
            m_platePropertyBag.j().c()[4] = SecondAxisDistance5Parameter;
            m_platePropertyBag.j().c()[5] = SecondAxisDistance6Parameter;
            m_platePropertyBag.j().c()[6] = SecondAxisDistance7Parameter;

            // AngleParameter is derived from the long-hole combo, so the angle stored here is
            // always 0 or 90.
            m_platePropertyBag.j().f().D(HoleDiameterParameter);
            m_platePropertyBag.j().f().d(AngleParameter);
            m_platePropertyBag.j().f().E(OpeningWidthParameter);
            m_platePropertyBag.j().f().c(AxisDistanceParameter);
            // The flag is derived from HoleLayout: Custom maps to FlagKind.Custom and every other
            // mode, including -1, maps to Standard. Reading HoleLayout again also repeats its
            // side effects on the top-edge-and-cylinder panel.
            m_platePropertyBag.j().f().A(HoleLayout == PrimaryModeKind.Custom ? FlagKind.Custom : FlagKind.Standard);

            m_platePropertyBag.j().b(StartAngleParameter);
            m_platePropertyBag.j().C(PitchDiameterParameter);
            m_platePropertyBag.j().c(OffsetXParameter);
            m_platePropertyBag.j().D(OffsetYParameter);

            // The hole-kind combos are read last. A combo with no selection, or with an unlisted
            // value, stores -1.
            m_platePropertyBag.j().f().A(BananaHoleKind);
            m_platePropertyBag.j().f().a(LongHoleKind);
        }

        /// <summary>
        /// Copies the middle-hole tab into the plate. BeamStickThrough may already have been forced
        /// to Yes by an earlier MiddleHoleType write of None.
        /// </summary>
        internal void PushDimensionValues()
        {
            m_platePropertyBag.H(MiddleHoleHeightParameter);
            m_platePropertyBag.g(MiddleHoleWidthParameter);
            m_platePropertyBag.h(MiddleHoleDiameterParameter);
            m_platePropertyBag.I(MiddleHoleLongHoleDistanceParameter);
            m_platePropertyBag.J(MiddleHoleRotationAngleParameter);
            m_platePropertyBag.i(MiddleHoleRadiusParameter);
            m_platePropertyBag.f(MiddleHoleOffsetXParameter);
            m_platePropertyBag.G(MiddleHoleOffsetYParameter);
            m_platePropertyBag.A(MiddleHoleType);
            m_platePropertyBag.A(BeamStickThrough);
        }

        /// <summary>
        /// Copies the top-edge-and-cylinder tab into the plate. CylinderCheck may already have been
        /// forced to Yes by a HoleLayout read that found a Custom layout.
        /// </summary>
        internal void PushExtraValues()
        {
            m_platePropertyBag.a(TopEdgeType);
            m_platePropertyBag.E(TopEdgeDistanceParameter);
            m_platePropertyBag.A(SecondPlateCheck);
            m_platePropertyBag.A(CylinderCheck);
            m_platePropertyBag.e(CylinderLengthParameter);
        }

        /// <summary>
        /// PushAdvancedValues runs before PushExtraValues. So any CylinderCheck change caused by
        /// its HoleLayout reads is included in the extra values pushed afterwards.
        /// </summary>
        internal void PushAll()
        {
            PushToPlate();
            PushAdvancedValues();
            PushDimensionValues();
            PushExtraValues();
        }

        /// <summary>
        /// The host panel starts on the current page key with no values. Its help-request event
        /// refreshes the content through OnHostPanelRequested.
        /// </summary>
        private void CreateHostPanel()
        {
            _damper = new HostPanel(ParameterKind.a(), _activePageKey, Array.Empty<HostValue>());
            _damper.AddHelpRequestedHandler(new System.Windows.RoutedEventHandler(OnHostPanelRequested));
        }

        /// <summary>
        /// Values come from the plate, not from the controls, so the help panel shows what was last
        /// pushed or loaded. Enum values pass through ValueConverter before they are sent.
        /// </summary>
        public void RefreshHostContent()
        {
            // The help panel gets 0 when the middle-hole type is None and 1 otherwise, next to the
            // enum value itself.
            double middleHoleFlag = AnchorPlate.K() == FourthChoiceKind.None ? 0d : 1d;

            List<HostValue> values = new List<HostValue>
            {
                new HostValue(StringPool.LazyText151(), ValueConverter.A<FirstChoiceKind>(AnchorPlate.A())),
                new HostValue(StringPool.LazyText152(), ValueConverter.A<FlangeKind>(AnchorPlate.e())),
                new HostValue(StringPool.LazyText153(), ValueConverter.A<PrimaryModeKind>(AnchorPlate.j().B())),
                new HostValue(StringPool.LazyText154(), ValueConverter.A<FourthChoiceKind>(AnchorPlate.K())),
                new HostValue(StringPool.LazyText155(), middleHoleFlag)
            };

            // The content is rebuilt and replaced as a whole on every call, keyed by the active
            // page.
            _damper.SetContent(new HostContent(_activePageKey, values.ToArray()));
        }

        /// <summary>
        /// Writes the plate into the payload of the favorite currently selected in the base class's
        /// host, then hands the item back to the host. If no favorite item of this payload type is
        /// selected, the as-cast gives null and nothing happens.
        /// </summary>
        protected void UpdateFavorite(AnchorPlateData plate)
        {
            FavoriteItemHost<AnchorPlateFavoriteItemPayload> host = base.A();
            FavoriteItem<AnchorPlateFavoriteItemPayload> favoriteItem =
                host.b()?.b() as FavoriteItem<AnchorPlateFavoriteItemPayload>;

            if (favoriteItem == null)
                return;

            favoriteItem.Payload.Update(plate);
            host?.A(favoriteItem);
        }

        /// <summary>
        /// Handles a single property name, and only outside a load. The steps run as push, favorite
        /// update, help refresh, notify, so listeners see the plate already updated.
        /// </summary>
        private void OnTopEdgeAndCylinderPanelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsUpdating || e.PropertyName != StringPool.LazyText77())
                return;

            PushExtraValues();
            UpdateFavorite(AnchorPlate);
            RefreshHostContent();
            RaisePropertyChanged(StringPool.LazyText10());
        }

        /// <summary>
        /// Same sequence and filter as the top-edge handler, applied to the middle-hole tab's
        /// values.
        /// </summary>
        private void OnMiddleHolePanelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsUpdating || e.PropertyName != StringPool.LazyText77())
                return;

            PushDimensionValues();
            UpdateFavorite(AnchorPlate);
            RefreshHostContent();
            RaisePropertyChanged(StringPool.LazyText10());
        }

        /// <summary>
        /// Two property names lead to the same push, favorite update and help refresh. They differ
        /// only in the name raised to listeners afterwards. This handler has no _isRefreshing
        /// check.
        /// </summary>
        private void OnHolePatternPanelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsUpdating)
                return;

            if (e.PropertyName == StringPool.LazyText77())
            {
                PushAdvancedValues();
                UpdateFavorite(AnchorPlate);
                RefreshHostContent();
                RaisePropertyChanged(StringPool.LazyText10());
                return;
            }

            if (e.PropertyName != StringPool.LazyText85())
                return;

            PushAdvancedValues();
            UpdateFavorite(AnchorPlate);
            RefreshHostContent();
            RaisePropertyChanged(StringPool.LazyText11());
        }

        /// <summary>
        /// Both guards are checked because the constructor and OnFavoriteItemLoaded refresh this
        /// panel after LoadFrom has already restored IsUpdating to false.
        /// </summary>
        private void OnParameterPanelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsUpdating || _isRefreshing)
                return;

            if (e.PropertyName == StringPool.LazyText77())
            {
                PushToPlate();
                UpdateFavorite(AnchorPlate);
                RefreshHostContent();
                RaisePropertyChanged(StringPool.LazyText10());
            }
            else
            {
                if (e.PropertyName != StringPool.LazyText85())
                    return;

                PushToPlate();
                UpdateFavorite(AnchorPlate);
                RefreshHostContent();
                RaisePropertyChanged(StringPool.LazyText11());
            }

            // This runs after either branch that did not return early. It restores the panel's
            // active parameter from the plate, because PushToPlate does not write BoreholeThreadParameter
            // back.
            if (sender is SizingPanel panel)
                panel.SetActiveParameter(AnchorPlate.q());
        }

        /// <summary>
        /// One property name is only forwarded under another name, without touching the plate. A
        /// second name stores the settings check in the plate, updates the favorite and is raised
        /// again under the same name. The help panel is not refreshed here.
        /// </summary>
        private void OnSettingsPanelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsUpdating)
                return;

            if (e.PropertyName == StringPool.LazyText156())
            {
                RaisePropertyChanged(StringPool.LazyText14());
                return;
            }

            if (e.PropertyName != StringPool.LazyText15())
                return;

            m_platePropertyBag.A(GetCheckState());
            UpdateFavorite(AnchorPlate);
            RaisePropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Writes every plate value into the controls. IsUpdating is saved and restored rather than
        /// reset, so a nested call leaves an outer load's guard in place.
        /// </summary>
        internal void LoadFrom(AnchorPlateData plate)
        {
            bool wasUpdating = IsUpdating;
            IsUpdating = true;

            // A null plate becomes a fresh empty one. It is assigned before any control is set
            // because the HoleLayout setter reads count values straight from this field.
            m_platePropertyBag = plate ?? new AnchorPlateData();

            // AnchorPlate returns the field just assigned, so every read below comes from the new
            // plate.
            PlateForm = AnchorPlate.A();
            PlateHeightParameter = AnchorPlate.B();
            PlateWidth1Parameter = AnchorPlate.b();
            PlateWidth2Parameter = AnchorPlate.C();
            PlateLengthParameter = AnchorPlate.c();
            PlateDepthParameter = AnchorPlate.D();
            PlateThicknessParameter = AnchorPlate.E();
            BoreholeThreadParameter = AnchorPlate.q();
            OuterEdgeType = AnchorPlate.e();
            OuterEdgeDistanceParameter = AnchorPlate.F();
            SelectedMaterial = (FavoriteSelection)AnchorPlate.f();
            ThirdChoice = AnchorPlate.G();

            // This block mirrors PushAdvancedValues field for field and reads back the same
            // indices 0 to 6 of both distance arrays.
            HoleLayout = AnchorPlate.j().B();
            InsertMode = AnchorPlate.j().b();
            FirstAxisCountParameter = AnchorPlate.j().D();
            SecondAxisCountParameter = AnchorPlate.j().d();
            ThirdAxisCountParameter = AnchorPlate.j().E();
            FirstAxisDistancesAlike = AnchorPlate.j().e();
            SecondAxisDistancesAlike = AnchorPlate.j().F();

            FirstAxisDistance1Parameter = AnchorPlate.j().C()[0];
            FirstAxisDistance2Parameter = AnchorPlate.j().C()[1];
            FirstAxisDistance3Parameter = AnchorPlate.j().C()[2];
            FirstAxisDistance4Parameter = AnchorPlate.j().C()[3];
            FirstAxisDistance5Parameter = AnchorPlate.j().C()[4];
            FirstAxisDistance6Parameter = AnchorPlate.j().C()[5];
            FirstAxisDistance7Parameter = AnchorPlate.j().C()[6];

            SecondAxisDistance1Parameter = AnchorPlate.j().c()[0];
            SecondAxisDistance2Parameter = AnchorPlate.j().c()[1];
            SecondAxisDistance3Parameter = AnchorPlate.j().c()[2];
            SecondAxisDistance4Parameter = AnchorPlate.j().c()[3];
            SecondAxisDistance5Parameter = AnchorPlate.j().c()[4];
            SecondAxisDistance6Parameter = AnchorPlate.j().c()[5];
            SecondAxisDistance7Parameter = AnchorPlate.j().c()[6];

            HoleDiameterParameter = AnchorPlate.j().f().e();
            OpeningWidthParameter = AnchorPlate.j().f().f();
            AxisDistanceParameter = AnchorPlate.j().f().E();
            StartAngleParameter = AnchorPlate.j().G();
            PitchDiameterParameter = AnchorPlate.j().g();
            OffsetXParameter = AnchorPlate.j().H();
            OffsetYParameter = AnchorPlate.j().h();
            BananaHoleKind = AnchorPlate.j().f().G();
            LongHoleKind = AnchorPlate.j().f().H();
            AngleParameter = AnchorPlate.j().f().F();

            MiddleHoleHeightParameter = AnchorPlate.N();
            MiddleHoleWidthParameter = AnchorPlate.m();
            MiddleHoleDiameterParameter = AnchorPlate.n();
            MiddleHoleRotationAngleParameter = AnchorPlate.P();
            MiddleHoleRadiusParameter = AnchorPlate.o();
            MiddleHoleLongHoleDistanceParameter = AnchorPlate.O();
            MiddleHoleOffsetXParameter = AnchorPlate.l();
            MiddleHoleOffsetYParameter = AnchorPlate.M();
            MiddleHoleType = AnchorPlate.K();
            BeamStickThrough = AnchorPlate.p();

            TopEdgeType = AnchorPlate.H();
            TopEdgeDistanceParameter = AnchorPlate.h();
            SecondPlateCheck = AnchorPlate.I();
            CylinderCheck = AnchorPlate.i();
            CylinderLengthParameter = AnchorPlate.J();

            SetCheckState(AnchorPlate.Q());

            // aC() is called once after all hole-pattern fields are set. The per-field setters skip it,
            // except the hole-count combos when they find a match.
            HolePatternPanel.ShowDistanceInputs();
            IsUpdating = wasUpdating;
            // The help refresh runs after the guard is restored and reads the newly loaded plate.
            RefreshHostContent();
        }

        /// <summary>
        /// A null set is ignored and leaves the settings panel as it was.
        /// </summary>
        public void SetSource(FragmentSet value)
        {
            if (value is null)
                return;

            SettingsPanel.SetSettings(value);
        }

        /// <summary>
        /// The double is converted to a Parameter and goes through SetHolePatternParameter like any
        /// other hole-pattern field.
        /// </summary>
        public void SetHoleDiameter(double value)
        {
            HoleDiameterParameter = (Parameter)value;
        }

        /// <summary>
        /// Each plain input property reads through the panel's GetParameter for its input and
        /// writes with that input's own setter. None of them call RaisePropertyChanged, so any
        /// notification comes from the panel's event and its handler.
        /// </summary>
        internal Parameter PlateHeightParameter
        {
            get => ParameterPanel.GetParameter(ParameterPanel.GetPlateHeightInput());
            set => ParameterPanel.GetPlateHeightInput().A(value);
        }

        internal Parameter PlateWidth1Parameter
        {
            get => ParameterPanel.GetParameter(ParameterPanel.GetPlateWidth1Input());
            set => ParameterPanel.GetPlateWidth1Input().A(value);
        }

        internal Parameter PlateWidth2Parameter
        {
            get => ParameterPanel.GetParameter(ParameterPanel.GetPlateWidth2Input());
            set => ParameterPanel.GetPlateWidth2Input().A(value);
        }

        internal Parameter PlateLengthParameter
        {
            get => ParameterPanel.GetParameter(ParameterPanel.GetPlateLengthInput());
            set => ParameterPanel.GetPlateLengthInput().A(value);
        }

        internal Parameter PlateThicknessParameter
        {
            get => ParameterPanel.GetParameter(ParameterPanel.GetPlateThicknessInput());
            set => ParameterPanel.GetPlateThicknessInput().A(value);
        }

        internal Parameter PlateDepthParameter
        {
            get => ParameterPanel.GetParameter(ParameterPanel.GetPlateDepthInput());
            set => ParameterPanel.GetPlateDepthInput().A(value);
        }

        /// <summary>
        /// This is the panel's active parameter rather than a fixed input. LoadFrom writes it, but
        /// PushToPlate never reads it.
        /// </summary>
        internal Parameter BoreholeThreadParameter
        {
            get => ParameterPanel.GetActiveParameter();
            set => ParameterPanel.SetActiveParameter(value);
        }

        internal Parameter OuterEdgeDistanceParameter
        {
            get => ParameterPanel.GetParameter(ParameterPanel.GetOuterEdgeDistanceInput());
            set => ParameterPanel.GetOuterEdgeDistanceInput().A(value);
        }

        /// <summary>
        /// The getter casts the selected index, while the setter finds the item whose Value equals
        /// the enum, so the two agree only when each item's Value equals its position. The matched
        /// item is passed on too, and it is null when no item matches.
        /// </summary>
        internal FirstChoiceKind PlateForm
        {
            get => (FirstChoiceKind)ParameterPanel.GetModeCombo().A().SelectedIndex;
            set
            {
                CustomComboBoxItemContract[] items = ParameterPanel.GetModeCombo().A().Items.ToArray();
                int selectedIndex = ComboIndexFinder.A(items, item => (int)item.Value == (int)value);
                CustomComboBoxItemContract selectedItem = items.FirstOrDefault(item => (int)item.Value == (int)value);
                ParameterPanel.GetModeCombo().A().SelectedIndex = selectedIndex;
                ParameterPanel.GetModeCombo().A().a(selectedItem);
            }
        }

        /// <summary>
        /// Same index-versus-value pattern as PlateForm, applied to the outer-edge combo.
        /// </summary>
        internal FlangeKind OuterEdgeType
        {
            get => (FlangeKind)ParameterPanel.GetOuterEdgeTypeCombo().A().SelectedIndex;
            set
            {
                CustomComboBoxItemContract[] items = ParameterPanel.GetOuterEdgeTypeCombo().A().Items.ToArray();
                int selectedIndex = ComboIndexFinder.A(items, item => (int)item.Value == (int)value);
                CustomComboBoxItemContract selectedItem = items.FirstOrDefault(item => (int)item.Value == (int)value);
                ParameterPanel.GetOuterEdgeTypeCombo().A().SelectedIndex = selectedIndex;
                ParameterPanel.GetOuterEdgeTypeCombo().A().a(selectedItem);
            }
        }

        /// <summary>
        /// Same index-versus-value pattern as PlateForm, applied to the profile combo.
        /// </summary>
        internal ThirdChoiceKind ThirdChoice
        {
            get => (ThirdChoiceKind)ParameterPanel.GetProfileCombo().A().SelectedIndex;
            set
            {
                CustomComboBoxItemContract[] items = ParameterPanel.GetProfileCombo().A().Items.ToArray();
                int selectedIndex = ComboIndexFinder.A(items, item => (int)item.Value == (int)value);
                CustomComboBoxItemContract selectedItem = items.FirstOrDefault(item => (int)item.Value == (int)value);
                ParameterPanel.GetProfileCombo().A().SelectedIndex = selectedIndex;
                ParameterPanel.GetProfileCombo().A().a(selectedItem);
            }
        }

        /// <summary>
        /// Choosing None also forces BeamStickThrough to Yes. Because LoadFrom sets BeamStickThrough right
        /// after this, the stored value from the plate wins on load.
        /// </summary>
        internal FourthChoiceKind MiddleHoleType
        {
            get => (FourthChoiceKind)MiddleHolePanel.GetUnitComboBox().A().SelectedIndex;
            set
            {
                CustomComboBoxItemContract[] items = MiddleHolePanel.GetUnitComboBox().A().Items.ToArray();
                // The item is taken from the array by this index, so the index must point inside
                // the array.
                int selectedIndex = ComboIndexFinder.A(items, item => (int)item.Value == (int)value);
                MiddleHolePanel.GetUnitComboBox().A().SelectedIndex = selectedIndex;
                MiddleHolePanel.GetUnitComboBox().A().a(items[selectedIndex]);
                if (value == FourthChoiceKind.None)
                    BeamStickThrough = FifthChoiceKind.Yes;
            }
        }

        internal Parameter MiddleHoleHeightParameter
        {
            get => MiddleHolePanel.GetParameter(MiddleHolePanel.GetBindingOne());
            set => MiddleHolePanel.GetBindingOne().A(value);
        }

        internal Parameter MiddleHoleWidthParameter
        {
            get => MiddleHolePanel.GetParameter(MiddleHolePanel.GetBindingTwo());
            set => MiddleHolePanel.GetBindingTwo().A(value);
        }

        internal Parameter MiddleHoleDiameterParameter
        {
            get => MiddleHolePanel.GetParameter(MiddleHolePanel.GetBindingThree());
            set => MiddleHolePanel.GetBindingThree().A(value);
        }

        internal Parameter MiddleHoleLongHoleDistanceParameter
        {
            get => MiddleHolePanel.GetParameter(MiddleHolePanel.GetBindingFour());
            set => MiddleHolePanel.GetBindingFour().A(value);
        }

        internal Parameter MiddleHoleRotationAngleParameter
        {
            get => MiddleHolePanel.GetParameter(MiddleHolePanel.GetBindingFive());
            set => MiddleHolePanel.GetBindingFive().A(value);
        }

        internal Parameter MiddleHoleRadiusParameter
        {
            get => MiddleHolePanel.GetParameter(MiddleHolePanel.GetBindingSix());
            set => MiddleHolePanel.GetBindingSix().A(value);
        }

        internal Parameter MiddleHoleOffsetXParameter
        {
            get => MiddleHolePanel.GetParameter(MiddleHolePanel.GetBindingEight());
            set => MiddleHolePanel.GetBindingEight().A(value);
        }

        internal Parameter MiddleHoleOffsetYParameter
        {
            get => MiddleHolePanel.GetParameter(MiddleHolePanel.GetBindingSeven());
            set => MiddleHolePanel.GetBindingSeven().A(value);
        }

        /// <summary>
        /// The toggle's CheckState and FifthChoiceKind are cast into each other, so their numeric
        /// values must line up.
        /// </summary>
        internal FifthChoiceKind BeamStickThrough
        {
            get => (FifthChoiceKind)MiddleHolePanel.GetToggle().CheckState;
            set => MiddleHolePanel.GetToggle().CheckState = (CheckState)value;
        }

        /// <summary>
        /// Forwards the flag to the middle-hole panel, which decides what updates it allows.
        /// </summary>
        public void SetFlagEnabled(bool value)
        {
            MiddleHolePanel.SetUpdatesAllowed(value);
        }

        private Parameter GetHolePatternParameter(NumericField field)
        {
            return HolePatternPanel.GetFieldParameter(field);
        }

        /// <summary>
        /// Forces the hole-pattern panel writable for one write, then restores its previous state,
        /// so a field can be filled whatever the panel's current writability.
        /// </summary>
        private void SetHolePatternParameter(NumericField field, Parameter paramValue)
        {
            bool lastHoleVisibility = HolePatternPanel.IsWritable();
            HolePatternPanel.SetWritable(true);
            field.A(paramValue);
            HolePatternPanel.SetWritable(lastHoleVisibility);
        }

        /// <summary>
        /// Reading this property has side effects on the top-edge-and-cylinder panel. A selected combo item
        /// re-enables its second input, and a Custom value forces CylinderCheck to Yes and disables
        /// that input again. So every PushAdvancedValues call, which reads HoleLayout twice, also
        /// rewrites the top-edge-and-cylinder tab.
        /// </summary>
        internal PrimaryModeKind HoleLayout
        {
            get
            {
                // Starts at -1, the value callers get when no layout is selected.
                PrimaryModeKind holeParametersType = (PrimaryModeKind)(-1);

                if (HolePatternPanel.GetLayoutCombo().A().A() is not null)
                {
                    holeParametersType = (PrimaryModeKind)(int)HolePatternPanel.GetLayoutCombo().A().A().Value;
                    TopEdgeAndCylinderPanel.SetSecondInputActive(true);
                }

                if (holeParametersType == PrimaryModeKind.Custom)
                {
                    CylinderCheck = PrimaryCheckState.Yes;
                    TopEdgeAndCylinderPanel.SetSecondInputActive(false);
                }

                return holeParametersType;
            }
            set
            {
                // Every hole-pattern-panel setter follows the same pattern: save the value from W(),
                // call b(true), write, then restore the saved value. The restore must run last, or
                // the panel is left in the forced state after a programmatic load.
                bool lastHoleVisibility = HolePatternPanel.IsWritable();
                HolePatternPanel.SetWritable(true);
                // No matching item gives index -1. ElementAtOrDefault then returns null, so the
                // combo ends with no selection.
                int selectedIndex = HolePatternPanel.GetLayoutCombo().A().Items.ToList().FindIndex(item => (int)item.Value == (int)value);
                HolePatternPanel.GetLayoutCombo().A().SelectedIndex = selectedIndex;
                CustomComboBoxItemContract selectedItem = HolePatternPanel.GetLayoutCombo().A().Items.ElementAtOrDefault(selectedIndex);
                HolePatternPanel.GetLayoutCombo().A().a(selectedItem);

                ((ComboBinder)HolePatternPanel).SetMode(value);
                ((ComboBinder)HolePatternPanel).FillCountLists(value);

                // The three combo selections are reapplied from the plate data, not from the
                // controls. This is why HoleLayout must be set in LoadFrom before
                // FirstAxisCountParameter, SecondAxisCountParameter and ThirdAxisCountParameter. Otherwise those three would
                // be written twice with different sources.
                HolePatternPanel.ApplyComboSelections(m_platePropertyBag.j().D().IntValue, m_platePropertyBag.j().d().IntValue, m_platePropertyBag.j().E().IntValue);
                HolePatternPanel.ShowDistanceInputs();
                HolePatternPanel.SetWritable(lastHoleVisibility);
            }
        }

        internal SecondaryModeKind InsertMode
        {
            get
            {
                // As in HoleLayout, -1 stands for no selection. Unlike HoleLayout, reading this
                // has no side effects.
                SecondaryModeKind holeShapesType = (SecondaryModeKind)(-1);

                if (HolePatternPanel.GetInsertCombo().A().A() is not null)
                {
                    holeShapesType = (SecondaryModeKind)(int)HolePatternPanel.GetInsertCombo().A().A().Value;
                }

                return holeShapesType;
            }
            set
            {
                bool lastHoleVisibility = HolePatternPanel.IsWritable();
                HolePatternPanel.SetWritable(true);
                // An unmatched value clears the selection the same way as in HoleLayout.
                int selectedIndex = HolePatternPanel.GetInsertCombo().A().Items.ToList().FindIndex(item => (int)item.Value == (int)value);
                HolePatternPanel.GetInsertCombo().A().SelectedIndex = selectedIndex;
                CustomComboBoxItemContract selectedItem = HolePatternPanel.GetInsertCombo().A().Items.ElementAtOrDefault(selectedIndex);
                HolePatternPanel.GetInsertCombo().A().a(selectedItem);
                HolePatternPanel.SetWritable(lastHoleVisibility);
            }
        }

        internal CheckMode FirstAxisDistancesAlike
        {
            // Returns Checked only when IsChecked is true. Any other state that is not Unchecked,
            // including Indeterminate, returns Indeterminate. The getter never returns None.
            get
            {
                if (HolePatternPanel.GetFirstAlikeToggle().IsChecked.HasValue)
                {
                    if (HolePatternPanel.GetFirstAlikeToggle().IsChecked.Value == true)
                    {
                        return CheckMode.Checked;
                    }
                }

                if (HolePatternPanel.GetFirstAlikeToggle().CheckState != CheckState.Unchecked)
                {
                    return CheckMode.Indeterminate;
                }

                return CheckMode.Unchecked;
            }
            set
            {
                bool lastHoleVisibility = HolePatternPanel.IsWritable();
                HolePatternPanel.SetWritable(true);
                // CheckMode.None leaves the toggle untouched, and any value outside the four cases
                // does the same.
                switch (value)
                {
                    case CheckMode.Indeterminate:
                        HolePatternPanel.GetFirstAlikeToggle().CheckState = CheckState.Indeterminate;
                        break;
                    case CheckMode.None:
                        break;
                    case CheckMode.Checked:
                        HolePatternPanel.GetFirstAlikeToggle().CheckState = CheckState.Checked;
                        break;
                    case CheckMode.Unchecked:
                        HolePatternPanel.GetFirstAlikeToggle().CheckState = CheckState.Unchecked;
                        break;
                }
                HolePatternPanel.SetWritable(lastHoleVisibility);
            }
        }

        internal CheckMode SecondAxisDistancesAlike
        {
            // Same three-way reading as FirstAxisDistancesAlike, applied to the second toggle.
            get
            {
                if (HolePatternPanel.GetSecondAlikeToggle().IsChecked.HasValue)
                {
                    if (HolePatternPanel.GetSecondAlikeToggle().IsChecked.Value == true)
                    {
                        return CheckMode.Checked;
                    }
                }

                if (HolePatternPanel.GetSecondAlikeToggle().CheckState != CheckState.Unchecked)
                {
                    return CheckMode.Indeterminate;
                }

                return CheckMode.Unchecked;
            }
            set
            {
                bool lastHoleVisibility = HolePatternPanel.IsWritable();
                HolePatternPanel.SetWritable(true);
                switch (value)
                {
                    case CheckMode.Indeterminate:
                        HolePatternPanel.GetSecondAlikeToggle().CheckState = CheckState.Indeterminate;
                        break;
                    case CheckMode.None:
                        break;
                    case CheckMode.Checked:
                        HolePatternPanel.GetSecondAlikeToggle().CheckState = CheckState.Checked;
                        break;
                    case CheckMode.Unchecked:
                        HolePatternPanel.GetSecondAlikeToggle().CheckState = CheckState.Unchecked;
                        break;
                }

                HolePatternPanel.SetWritable(lastHoleVisibility);
            }
        }

        internal CategoryKindValue LongHoleKind
        {
            // Rotated and Straight both read as Rotatable, so the two rotatable items collapse
            // into one kind, and AngleParameter tells them apart. No selection, or any other
            // value, gives -1.
            get
            {
                if (HolePatternPanel.GetCategoryCombo().A().A() is null)
                    return (CategoryKindValue)(-1);

                switch ((OrientationValue)(int)HolePatternPanel.GetCategoryCombo().A().A().Value)
                {
                    case OrientationValue.Standard: return CategoryKindValue.Standard;
                    case OrientationValue.Rotated: return CategoryKindValue.Rotatable;
                    case OrientationValue.Straight: return CategoryKindValue.Rotatable;
                    default: return (CategoryKindValue)(-1);
                }
            }
            set
            {
                bool lastHoleVisibility = HolePatternPanel.IsWritable();
                HolePatternPanel.SetWritable(true);

                OrientationValue valueToCompare = (OrientationValue)(-1);

                // Rotatable is split by the angle. Exactly 0 picks Rotated, within 1E-5 of 90
                // picks Straight, and anything else keeps -1, which clears the selection.
                // AngleParameter reads this same combo, so a combo now on Straight gives 0 and
                // picks Rotated, while any other state gives 90 and picks Straight.
                if (CategoryKindValue.Standard == value)
                    valueToCompare = OrientationValue.Standard;
                else if (CategoryKindValue.Rotatable == value)
                {
                    if (AngleParameter.Value == 0)
                        valueToCompare = OrientationValue.Rotated;
                    else if (Math.Abs(AngleParameter.Value - 90) < 1E-5)
                        valueToCompare = OrientationValue.Straight;
                }

                int selectedIndex = HolePatternPanel.GetCategoryCombo().A().Items.ToList().FindIndex(item => (int)item.Value == (int)valueToCompare);

                HolePatternPanel.GetCategoryCombo().A().SelectedIndex = selectedIndex;
                CustomComboBoxItemContract selectedItem = HolePatternPanel.GetCategoryCombo().A().Items.ElementAtOrDefault(selectedIndex);
                HolePatternPanel.GetCategoryCombo().A().a(selectedItem);

                HolePatternPanel.SetWritable(lastHoleVisibility);
            }
        }

        internal CategoryKindValue BananaHoleKind
        {
            get
            {
                if (HolePatternPanel.GetSecondCategoryCombo().A().A() is null)
                    return (CategoryKindValue)(-1);

                // Only Standard and Mirrored map across. Every other combo value reads as -1.
                switch ((OrientationValue)(int)HolePatternPanel.GetSecondCategoryCombo().A().A().Value)
                {
                    case OrientationValue.Standard: return CategoryKindValue.Standard;
                    case OrientationValue.Mirrored: return CategoryKindValue.Mirrored;
                }

                return (CategoryKindValue)(-1);
            }
            set
            {
                bool lastHoleVisibility = HolePatternPanel.IsWritable();
                HolePatternPanel.SetWritable(true);

                OrientationValue valueToCompare = (OrientationValue)(-1);

                // Any kind other than Standard or Mirrored keeps -1, so no item matches and the
                // selection is cleared.
                if (CategoryKindValue.Standard == value)
                    valueToCompare = OrientationValue.Standard;
                else if (CategoryKindValue.Mirrored == value)
                    valueToCompare = OrientationValue.Mirrored;

                int selectedIndex = HolePatternPanel.GetSecondCategoryCombo().A().Items.ToList().FindIndex(item => (int)item.Value == (int)valueToCompare);

                HolePatternPanel.GetSecondCategoryCombo().A().SelectedIndex = selectedIndex;
                CustomComboBoxItemContract selectedItem = HolePatternPanel.GetSecondCategoryCombo().A().Items.ElementAtOrDefault(selectedIndex);
                HolePatternPanel.GetSecondCategoryCombo().A().a(selectedItem);

                HolePatternPanel.SetWritable(lastHoleVisibility);
            }
        }

        /// <summary>
        /// Every hole-pattern numeric field goes through the two helpers, so each write is made
        /// with the panel forced writable.
        /// </summary>
        internal Parameter HoleDiameterParameter
        {
            get => GetHolePatternParameter(HolePatternPanel.GetDiameterField());
            set => SetHolePatternParameter(HolePatternPanel.GetDiameterField(), value);
        }

        internal Parameter FirstAxisDistance1Parameter
        {
            get => GetHolePatternParameter(HolePatternPanel.GetFirstAxisDistance1());
            set => SetHolePatternParameter(HolePatternPanel.GetFirstAxisDistance1(), value);
        }

        internal Parameter FirstAxisDistance2Parameter
        {
            get => GetHolePatternParameter(HolePatternPanel.GetFirstAxisDistance2());
            set => SetHolePatternParameter(HolePatternPanel.GetFirstAxisDistance2(), value);
        }

        internal Parameter FirstAxisDistance3Parameter
        {
            get => GetHolePatternParameter(HolePatternPanel.GetFirstAxisDistance3());
            set => SetHolePatternParameter(HolePatternPanel.GetFirstAxisDistance3(), value);
        }

        internal Parameter FirstAxisDistance4Parameter
        {
            get => GetHolePatternParameter(HolePatternPanel.GetFirstAxisDistance4());
            set => SetHolePatternParameter(HolePatternPanel.GetFirstAxisDistance4(), value);
        }

        internal Parameter FirstAxisDistance5Parameter
        {
            get => GetHolePatternParameter(HolePatternPanel.GetFirstAxisDistance5());
            set => SetHolePatternParameter(HolePatternPanel.GetFirstAxisDistance5(), value);
        }

        internal Parameter FirstAxisDistance6Parameter
        {
            get => GetHolePatternParameter(HolePatternPanel.GetFirstAxisDistance6());
            set => SetHolePatternParameter(HolePatternPanel.GetFirstAxisDistance6(), value);
        }

        internal Parameter FirstAxisDistance7Parameter
        {
            get => GetHolePatternParameter(HolePatternPanel.GetFirstAxisDistance7());
            set => SetHolePatternParameter(HolePatternPanel.GetFirstAxisDistance7(), value);
        }

        internal Parameter SecondAxisDistance1Parameter
        {
            get => GetHolePatternParameter(HolePatternPanel.GetSecondAxisDistance1());
            set => SetHolePatternParameter(HolePatternPanel.GetSecondAxisDistance1(), value);
        }

        internal Parameter SecondAxisDistance2Parameter
        {
            get => GetHolePatternParameter(HolePatternPanel.GetSecondAxisDistance2());
            set => SetHolePatternParameter(HolePatternPanel.GetSecondAxisDistance2(), value);
        }

        internal Parameter SecondAxisDistance3Parameter
        {
            get => GetHolePatternParameter(HolePatternPanel.GetSecondAxisDistance3());
            set => SetHolePatternParameter(HolePatternPanel.GetSecondAxisDistance3(), value);
        }

        internal Parameter SecondAxisDistance4Parameter
        {
            get => GetHolePatternParameter(HolePatternPanel.GetSecondAxisDistance4());
            set => SetHolePatternParameter(HolePatternPanel.GetSecondAxisDistance4(), value);
        }

        internal Parameter SecondAxisDistance5Parameter
        {
            get => GetHolePatternParameter(HolePatternPanel.GetSecondAxisDistance5());
            set => SetHolePatternParameter(HolePatternPanel.GetSecondAxisDistance5(), value);
        }

        internal Parameter SecondAxisDistance6Parameter
        {
            get => GetHolePatternParameter(HolePatternPanel.GetSecondAxisDistance6());
            set => SetHolePatternParameter(HolePatternPanel.GetSecondAxisDistance6(), value);
        }

        internal Parameter SecondAxisDistance7Parameter
        {
            get => GetHolePatternParameter(HolePatternPanel.GetSecondAxisDistance7());
            set => SetHolePatternParameter(HolePatternPanel.GetSecondAxisDistance7(), value);
        }

        internal Parameter AxisDistanceParameter
        {
            get => GetHolePatternParameter(HolePatternPanel.GetAxisDistanceField());
            set => SetHolePatternParameter(HolePatternPanel.GetAxisDistanceField(), value);
        }

        internal Parameter StartAngleParameter
        {
            get => GetHolePatternParameter(HolePatternPanel.GetStartAngleField());
            set => SetHolePatternParameter(HolePatternPanel.GetStartAngleField(), value);
        }

        internal Parameter OpeningWidthParameter
        {
            get => GetHolePatternParameter(HolePatternPanel.GetOpeningWidthField());
            set => SetHolePatternParameter(HolePatternPanel.GetOpeningWidthField(), value);
        }

        internal Parameter PitchDiameterParameter
        {
            get => GetHolePatternParameter(HolePatternPanel.GetPitchDiameterField());
            set => SetHolePatternParameter(HolePatternPanel.GetPitchDiameterField(), value);
        }

        internal Parameter OffsetXParameter
        {
            get => GetHolePatternParameter(HolePatternPanel.GetOffsetXField());
            set => SetHolePatternParameter(HolePatternPanel.GetOffsetXField(), value);
        }

        internal Parameter OffsetYParameter
        {
            get => GetHolePatternParameter(HolePatternPanel.GetOffsetYField());
            set => SetHolePatternParameter(HolePatternPanel.GetOffsetYField(), value);
        }

        /// <summary>
        /// The second count combo is encoded as a Parameter holding the item's integer Value. -1 means no
        /// selection.
        /// </summary>
        internal Parameter SecondAxisCountParameter
        {
            get
            {
                int fixedParameterId = -1;
                if (HolePatternPanel.GetSecondCountCombo().A().A() is not null)
                    fixedParameterId = (int)HolePatternPanel.GetSecondCountCombo().A().A().Value;

                return (Parameter)fixedParameterId;
            }
            set
            {
                bool lastHoleVisibility = HolePatternPanel.IsWritable();
                HolePatternPanel.SetWritable(true);
                int selectedIndex = HolePatternPanel.GetSecondCountCombo().A().Items.ToList().FindIndex(item => (int)item.Value == value.IntValue);
                // An unknown id leaves the current selection in place and skips aC(), so stale
                // hole counts survive a load.
                if (selectedIndex is not -1)
                {
                    HolePatternPanel.GetSecondCountCombo().A().SelectedIndex = selectedIndex;
                    CustomComboBoxItemContract selectedItem = HolePatternPanel.GetSecondCountCombo().A().Items.ElementAtOrDefault(selectedIndex);
                    HolePatternPanel.GetSecondCountCombo().A().a(selectedItem);
                    HolePatternPanel.ShowDistanceInputs();
                }

                HolePatternPanel.SetWritable(lastHoleVisibility);
            }
        }

        /// <summary>
        /// Same encoding and matching as the first and second count parameters, applied to the
        /// third count combo.
        /// </summary>
        internal Parameter ThirdAxisCountParameter
        {
            get
            {
                int fixedParameterId = -1;
                if (HolePatternPanel.GetThirdCountCombo().A().A() is not null)
                    fixedParameterId = (int)HolePatternPanel.GetThirdCountCombo().A().A().Value;

                return (Parameter)fixedParameterId;
            }
            set
            {
                bool lastHoleVisibility = HolePatternPanel.IsWritable();
                HolePatternPanel.SetWritable(true);
                int selectedIndex = HolePatternPanel.GetThirdCountCombo().A().Items.ToList().FindIndex(item => (int)item.Value == value.IntValue);
                if (selectedIndex is not -1)
                {
                    HolePatternPanel.GetThirdCountCombo().A().SelectedIndex = selectedIndex;
                    CustomComboBoxItemContract selectedItem = HolePatternPanel.GetThirdCountCombo().A().Items.ElementAtOrDefault(selectedIndex);

                    HolePatternPanel.GetThirdCountCombo().A().a(selectedItem);
                    HolePatternPanel.ShowDistanceInputs();
                }

                HolePatternPanel.SetWritable(lastHoleVisibility);
            }
        }

        /// <summary>
        /// The getter gives 0 only when the J() combo holds Straight. Rotated and every other value
        /// give 90. An empty selection also gives 90.
        /// </summary>
        internal Parameter AngleParameter
        {
            get
            {
                if (HolePatternPanel.GetCategoryCombo().A().A() is null)
                    return new Parameter(90);
                if ((OrientationValue)(int)HolePatternPanel.GetCategoryCombo().A().A().Value == OrientationValue.Rotated)
                    return new Parameter(90);
                if ((OrientationValue)(int)HolePatternPanel.GetCategoryCombo().A().A().Value != OrientationValue.Straight)
                    return new Parameter(90);
                return new Parameter(0);
            }
            // The setter acts only while LongHoleKind is Rotatable. Any angle more than 1E-5 away
            // from 90 selects the item whose value is 3, otherwise the item whose value is 2. For
            // example, 89.99999 counts as 90, but 89.9 does not.
            set
            {
                bool lastHoleVisibility = HolePatternPanel.IsWritable();
                HolePatternPanel.SetWritable(true);
                // LongHoleKind is read from the current J() combo here. For that reason LoadFrom
                // sets LongHoleKind before AngleParameter, and the angle is then applied on top of
                // it.
                if (LongHoleKind == CategoryKindValue.Rotatable)
                {
                    if (Math.Abs(value.Value - 90) > 1E-5)
                    {
                        int selectedIndex = HolePatternPanel.GetCategoryCombo().A().Items.ToList().FindIndex(item => (int)item.Value == 3);
                        HolePatternPanel.GetCategoryCombo().A().SelectedIndex = selectedIndex;
                        CustomComboBoxItemContract selectedItem = HolePatternPanel.GetCategoryCombo().A().Items.ElementAtOrDefault(selectedIndex);
                        HolePatternPanel.GetCategoryCombo().A().a(selectedItem);
                    }
                    else
                    {
                        int selectedIndex = HolePatternPanel.GetCategoryCombo().A().Items.ToList().FindIndex(item => (int)item.Value == 2);
                        HolePatternPanel.GetCategoryCombo().A().SelectedIndex = selectedIndex;
                        CustomComboBoxItemContract selectedItem = HolePatternPanel.GetCategoryCombo().A().Items.ElementAtOrDefault(selectedIndex);
                        HolePatternPanel.GetCategoryCombo().A().a(selectedItem);
                    }
                }

                HolePatternPanel.SetWritable(lastHoleVisibility);
            }
        }

        /// <summary>
        /// For example, a Parameter whose IntValue is 4 selects the item with Value 4 and shows the
        /// distance inputs. A value with no matching item leaves the combo as it was. An empty
        /// combo reads back as a Parameter of -1.
        /// </summary>
        internal Parameter FirstAxisCountParameter
        {
            get
            {
                int fixedParameterId = -1;
                if (HolePatternPanel.GetFirstCountCombo().A().A() is not null)
                    fixedParameterId = (int)HolePatternPanel.GetFirstCountCombo().A().A().Value;

                return (Parameter)fixedParameterId;
            }
            set
            {
                bool lastHoleVisibility = HolePatternPanel.IsWritable();
                HolePatternPanel.SetWritable(true);
                int selectedIndex = HolePatternPanel.GetFirstCountCombo().A().Items.ToList().FindIndex(item => (int)item.Value == value.IntValue);
                if (selectedIndex is not -1)
                {
                    HolePatternPanel.GetFirstCountCombo().A().SelectedIndex = selectedIndex;
                    CustomComboBoxItemContract selectedItem = HolePatternPanel.GetFirstCountCombo().A().Items.ElementAtOrDefault(selectedIndex);
                    HolePatternPanel.GetFirstCountCombo().A().a(selectedItem);
                    HolePatternPanel.ShowDistanceInputs();
                }

                HolePatternPanel.SetWritable(lastHoleVisibility);
            }
        }

        /// <summary>
        /// Unlike the plate-tab combos, the getter reads the selected item's Value rather than its
        /// index, so it needs an item to be selected.
        /// </summary>
        internal FlangeKind TopEdgeType
        {
            get => (FlangeKind)(int)TopEdgeAndCylinderPanel.ModeComboBox.A().A().Value;
            set
            {
                CustomComboBoxItemContract[] items = TopEdgeAndCylinderPanel.ModeComboBox.A().Items.ToArray();
                int selectedIndex = ComboIndexFinder.A(items, item => (int)item.Value == (int)value);
                TopEdgeAndCylinderPanel.ModeComboBox.A().SelectedIndex = selectedIndex;
                // The item is taken from the array by index, as in MiddleHoleType.
                TopEdgeAndCylinderPanel.ModeComboBox.A().a(items[selectedIndex]);
            }
        }

        internal Parameter TopEdgeDistanceParameter
        {
            get => TopEdgeAndCylinderPanel.GetParameter(TopEdgeAndCylinderPanel.FirstInput);
            set => TopEdgeAndCylinderPanel.FirstInput.A(value);
        }

        /// <summary>
        /// The toggle state and the check enum are cast into each other, so their numeric values
        /// must match.
        /// </summary>
        internal SecondaryCheckState SecondPlateCheck
        {
            get => (SecondaryCheckState)TopEdgeAndCylinderPanel.PrimaryToggle.CheckState;
            set => TopEdgeAndCylinderPanel.PrimaryToggle.CheckState = (CheckState)value;
        }

        /// <summary>
        /// Same cast rule as SecondPlateCheck. HoleLayout's getter also writes Yes here whenever
        /// the layout is Custom.
        /// </summary>
        internal PrimaryCheckState CylinderCheck
        {
            get => (PrimaryCheckState)TopEdgeAndCylinderPanel.SecondaryToggle.CheckState;
            set => TopEdgeAndCylinderPanel.SecondaryToggle.CheckState = (CheckState)value;
        }

        /// <summary>
        /// The panel's second input, which HoleLayout's getter enables when a layout is selected
        /// and disables again for Custom.
        /// </summary>
        internal Parameter CylinderLengthParameter
        {
            get => TopEdgeAndCylinderPanel.GetParameter(TopEdgeAndCylinderPanel.SecondInput);
            set => TopEdgeAndCylinderPanel.SecondInput.A(value);
        }
        
        /// <summary>
        /// Forwards header changes to OnHeaderStateChanged.
        /// </summary>
        private void OnHeaderChanged(object sender, HeaderEventArgs e)
        {
            OnHeaderStateChanged(sender, e);
        }

        /// <summary>
        /// Refreshes the help content whenever the host panel requests help, so it shows the
        /// plate's values at that moment.
        /// </summary>
        private void OnHostPanelRequested(object sender, System.Windows.RoutedEventArgs e)
        {
            RefreshHostContent();
        }
    }
}
