/*
 * Drives the editing panel for a bolted rod connection: it builds three forms (picks, view,
 * parameters), wires the pick lists, parameter bindings, choice cells and the catalog table to
 * handlers that write into the shared SectionModel, then pushes the model back into the controls.
 * Every handler that changes the model ends in UpdateControls, and the Initialized flag is raised
 * while UpdateControls runs, so the handlers those programmatic changes trigger return early
 * instead of looping. Picked rod ends arrive through CollectPrimaryRodRecord and
 * CollectSecondaryRodRecord, which fill the record lists that UpdateAngle needs. The pick hosts'
 * own events are relayed outward through private events that callers reach by the Subscribe and
 * Unsubscribe pairs.
 */
using ChangeEventArgs = A.Connections.ChangeEventArgs;
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using A;
using a;
using App.Strings;
using c;
using D;
using g;
using h;
using H;
using J;
using j;
using m;
using N;
using ParameterDialogs;
using Q;
using RodConnectionCommands;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;
using Math = System.Math;
using SelectionChangedEventArgs = a.SelectionChangedEventArgs;
using Switch = ParameterDialogs.Switch;
using Visibility = ParameterDialogs.Visibility;
using AlignMode = Kernel.AlignMode;

#endregion

namespace RodConnections;

public class RodConnectionPanel : RodProfileWindowBase<BoltConnection>
{
    /// <summary>
    /// Serves as the third pick host (HoleSelection) for the hole face; it is created in
    /// InitializeIcons, not in CreateForms.
    /// </summary>
    private IconMenuItem _holeSelector;
    private ControlsWindowForm _selectionForm;
    private ControlsWindowForm _viewForm;
    private ControlsWindowForm _parametersForm;
    private OrientationPage _orientationPage;
    /// <summary>
    /// Three Visibility choices; a pick is written to the model through Section.SetAlignment.
    /// </summary>
    private SelectionGroup<Visibility> _alignmentGroup;
    /// <summary>
    /// Two-image choice whose Switch value goes to Section.SetOrientation.
    /// </summary>
    private ImageChoicePanel _orientationPanel;
    /// <summary>
    /// Shows or hides _extraTab and mirrors the state into the model through Section.IsVisible.
    /// </summary>
    private ToggleControl _visibilityToggle;
    private TabControl _tabs;
    private TabHolder _extraTab;
    private SecondaryParameterDialog _secondaryDialog;
    private PrimaryParameterDialog _primaryDialog;
    private GridControl _grid;
    /// <summary>
    /// Owned by the panel and released in Dispose.
    /// </summary>
    private ModelHandle _preview;
    /// <summary>
    /// Each private event is raised only by its matching On* relay at the bottom: _itemChanged,
    /// _applied and _reset fire on change events of the primary, secondary and hole hosts
    /// respectively.
    /// </summary>
    private event EventHandler _itemChanged;
    private event EventHandler _applied;
    private event EventHandler<SelectionChangedEventArgs> _primarySelectionChanged;
    private event EventHandler<SelectionChangedEventArgs> _secondarySelectionChanged;
    private event EventHandler _reset;
    private event EventHandler<SelectionChangedEventArgs> _holeSelectionChanged;
    private event EventHandler<DetailsEventArgs> _primaryDetails;
    private event EventHandler<DetailsEventArgs> _secondaryDetails;

    /// <summary>
    /// Uses the as operator, so this is null when RodSourceRef is not a SectionModel and every
    /// member access through it then throws.
    /// </summary>
    private SectionModel Section => RodSourceRef as SectionModel;

    /// <summary>
    /// The base class's ItemAdd and ItemDelete hosts are reused as the primary and secondary rod
    /// pick lists.
    /// </summary>
    private ISelectionHost<ModelObject[]> PrimarySelection => ItemAdd;

    private ISelectionHost<ModelObject[]> SecondarySelection => ItemDelete;

    private ISelectionHost<ModelObject[]> HoleSelection => _holeSelector;

    /// <summary>
    /// Holds the alignment frame and orientation panel built in CreateAlignmentGrid; FillForms
    /// places it on the view form.
    /// </summary>
    public GridControl GetGrid()
    {
        return _grid;
    }

    public void SetGrid(GridControl grid)
    {
        _grid = grid;
    }

    /// <summary>
    /// The order matters: forms must exist before FillForms puts controls on them, and controls
    /// must exist before SubscribeEvents attaches handlers to them.
    /// </summary>
    public RodConnectionPanel(ServiceContainer services, NLog.ILogger logger, SectionModel section) : base(services, logger, section)
    {
        CreateForms();
        CreateControls();
        FillForms();
        AppendForms();
        SubscribeEvents();
        base.Refresh();
    }

    private void SubscribeEvents()
    {
        PrimarySelection.Subscribe(new EventHandler<DetailsEventArgs>(OnPrimaryDetails));
        PrimarySelection.Subscribe(new EventHandler<SelectionChangedEventArgs>(OnPrimarySelectionChanged));
        PrimarySelection.Subscribe(new EventHandler<ChangeEventArgs>(OnPrimaryChanged));
        SecondarySelection.Subscribe(new EventHandler<DetailsEventArgs>(OnSecondaryDetails));
        SecondarySelection.Subscribe(new EventHandler<SelectionChangedEventArgs>(OnSecondarySelectionChanged));
        SecondarySelection.Subscribe(new EventHandler<ChangeEventArgs>(OnSecondaryChanged));
        HoleSelection.Subscribe(new EventHandler<ChangeEventArgs>(OnHoleChanged));
        HoleSelection.Subscribe(new EventHandler<SelectionChangedEventArgs>(OnHoleSelectionChanged));
        TableView.RowSelected += new EventHandler<RodConnectionItem>(OnConnectionSelected);
        _orientationPage.Changed += new EventHandler<UnitSystem>(OnUnitSystemChanged);
        _alignmentGroup.AddValueChanged(new EventHandler<object>(OnAlignmentChanged));
        _orientationPanel.AddSelectionChanged(new EventHandler<Switch>(OnOrientationChanged));
        _primaryDialog.SelectionChanged += new EventHandler<SelectControlItemChangedEventArgs>(OnSelectionInputChanged);
        // Auto-refresh is switched off because OnParameterChanged does its own recomputing and
        // Section.Refresh; finishing an edit commits the binding through OnParameterCommitted.
        foreach (ParameterBinding2 binding in EventBindings.Bindings.Keys.OfType<ParameterBinding2>())
        {
            binding.SetAutoRefresh(false);
            binding.AddValueChanged(new EventHandler(OnParameterChanged));
            binding.AddEditFinished(new EventHandler(OnParameterCommitted));
        }

        foreach (ChoiceCell<string> cell in EventBindings.Bindings.Keys.OfType<ChoiceCell<string>>())
            cell.AddSelectionChanged(new EventHandler<SelectControlItemChangedEventArgs>(OnChoiceChanged));

        _visibilityToggle.CheckedChanged += new EventHandler<CheckedChangedEventArgs>(OnVisibilityToggled);
    }

    /// <summary>
    /// Has no Initialized check of its own; it relies on the one inside UpdateControls.
    /// </summary>
    private void OnSelectionInputChanged(object sender, SelectControlItemChangedEventArgs e)
    {
        UpdateControls();
    }

    /// <summary>
    /// Tags are compared by key against string-table entries: one key also recomputes dimensions,
    /// and any BoxedValue tag refreshes the source before the controls are redrawn.
    /// </summary>
    private void OnChoiceChanged(object sender, SelectControlItemChangedEventArgs e)
    {
        if (Initialized)
        {
            return;
        }

        if (sender is SelectControl selectControl)
        {
            if (selectControl.Tag is BoxedValue tag)
            {
                if (tag.GetKey() == StringTable.GetString65()) Section.ComputeDimensions();
                RodSourceRef.Refresh();
            }

            UpdateControls();
        }
    }

    /// <summary>
    /// All eight dialog values are copied into memberData on every change, whatever field changed;
    /// only then is the sender's key used to pick which derived values to recompute.
    /// </summary>
    private void OnParameterChanged(object sender, EventArgs e)
    {
        if (Initialized)
        {
            return;
        }

        Section.memberData.Scale = _secondaryDialog.FirstParameter.Value;
        Section.memberData.Weight = _secondaryDialog.SecondParameter.Value;
        Section.memberData.Elevation = _secondaryDialog.ThirdParameter.Value;
        Section.memberData.Gain = _secondaryDialog.FourthParameter.Value;
        Section.memberData.Tilt = _primaryDialog.FirstParameter.Value;
        Section.memberData.Yaw = _primaryDialog.SecondParameter.Value;
        Section.memberData.Bias = _primaryDialog.ThirdParameter.Value;
        Section.memberData.Azimuth = _primaryDialog.FourthParameter.Value;
        if (sender is ParameterBinding2 binding)
        {
            string text = (binding.GetTag() as BoxedValue).GetKey();
            // Three keys skip any recomputation yet still reach Section.Refresh; one key
            // recomputes spacing B; three other keys recompute dimensions; any other key just
            // refreshes.
            if (!(text == StringTable.GetString387()) && !(text == StringTable.GetString388()) && !(text == StringTable.GetString168()))
            {
                if (text == StringTable.GetString115())
                {
                    Section.ComputeSpacingB();
                }
                else if (!(text == StringTable.GetString67()) && (text == StringTable.GetString69() || text == StringTable.GetString71() || text == StringTable.GetString72()))
                {
                    // For this key spacing A is recomputed before the dimensions, so the
                    // dimensions see the new spacing.
                    if (text == StringTable.GetString71()) Section.ComputeSpacingA();
                    Section.ComputeDimensions();
                }
            }

            Section.Refresh();
        }

        UpdateControls();
    }

    /// <summary>
    /// Commits only when the sender is a ParameterBinding2; any other sender is ignored.
    /// </summary>
    private void OnParameterCommitted(object sender, EventArgs e)
    {
        if (sender is ParameterBinding2 binding) binding.Commit();
    }

    private void OnOrientationChanged(object sender, Switch orientation)
    {
        if (Initialized)
        {
            return;
        }

        Section.SetOrientation(orientation);
        UpdateControls();
    }

    private void OnAlignmentChanged(object sender, object value)
    {
        if (Initialized)
        {
            return;
        }

        // The unboxing cast holds because the group is built over Visibility values; spacing A is
        // recomputed because it depends on the alignment.
        Section.SetAlignment((Visibility)value);
        Section.ComputeSpacingA();
        UpdateControls();
    }

    private void OnUnitSystemChanged(object sender, UnitSystem unitSystem)
    {
        if (Initialized)
        {
            return;
        }

        RodSourceRef.State(unitSystem);
        UpdateControls();
    }

    /// <summary>
    /// Loads a catalog row into a fresh SettingsData and replaces memberData with it; rows whose
    /// inner object is not a BoltConnection do nothing.
    /// </summary>
    private void OnConnectionSelected(object sender, RodConnectionItem item)
    {
        if (Initialized)
        {
            return;
        }

        SettingsData settings = new SettingsData();
        ConnectionEntity innerObject = item.InnerObject;
        BoltConnection connection = innerObject as BoltConnection;
        if (connection != null)
        {
            settings.Rank = connection.BoltsCount;
            settings.Code = connection.Code;
            ((RodViewModelBase)Section).Width(connection.Height);
            try
            {
                CatalogItem profile = ProfileRepository.Find(candidate => candidate.Guid == connection.MetalRodProfileId);
                ((RodViewModelBase)Section).Width(profile.Dimensions.Height);
            }
            catch (Exception)
            {
                // Any exception from the lookup or from reading the profile's dimensions is logged
                // and the fallback width stays.
                ErrorLogger.Log(Logger, StringTable.GetString389(), null);
            }

            settings.Mode = connection.StrengthClass;
            // Parsed with the current culture after one string-table substring is swapped for
            // another; a value that still fails to parse throws FormatException, which nothing
            // here catches.
            settings.Ratio = double.Parse(connection.BoltDiameter.Replace(StringTable.GetString88(), StringTable.GetString86()));
            // Worked example: a diameter of 20 gives Ratio 20, Azimuth 21 and Elevation 10, since
            // 20 is not above 20; a diameter of 24 gives Elevation 12.
            settings.Azimuth = settings.Ratio + 1.0;
            settings.Elevation = ((!(settings.Ratio > 20.0)) ? 10.0 : 12.0);
            settings.Tilt = connection.HolePattern.Ax0;
            settings.Yaw = connection.HolePattern.Az0;
            settings.Bias = connection.HolePattern.Az1;
            // FirstOrDefault on the double list yields 0 when W is empty.
            settings.Roll = connection.W.FirstOrDefault();
            // Example: Roll 40 and Tilt 35 give Weight 110; with Bias 70, Rank 4 and Yaw 30, Scale
            // is 70*4/2 + 60 = 200.
            settings.Weight = settings.Roll + settings.Tilt * 2.0;
            settings.Scale = settings.Bias * (double)settings.Rank / 2.0 + settings.Yaw * 2.0;
            // Key and value are the same formatted string; two W values that format alike make
            // ToDictionary throw ArgumentException.
            Section.Aliases(connection.W.ToDictionary(
                (double value) => value.ToString(new CultureInfo(StringTable.GetString306())),
                (double value) => value.ToString(new CultureInfo(StringTable.GetString306()))));
            Section.memberData = settings;
            // The dialog receives count and Roll before spacing and refresh run; the count buttons
            // are updated last, after UpdateControls.
            _primaryDialog.SetCount(Section.memberData.Rank);
            _primaryDialog.SetRealText(Section.memberData.Roll);
            Section.ComputeSpacingA();
            Section.Refresh();
            UpdateControls();
            _primaryDialog.UpdateCountButtons();
        }
    }

    /// <summary>
    /// InitializeIcons must run first because it creates _holeSelector; CreateTabs reads Section,
    /// so the model must already be set.
    /// </summary>
    private void CreateControls()
    {
        InitializeIcons();
        InitializeTable(AlignMode.Fill);
        CreateAlignmentGrid();
        CreateOrientationPage();
        CreateTabs();
        _visibilityToggle = new ToggleControl
        {
            Type = ToggleControlType.Switch,
            Text = UiStrings.StringResource04
        };
        CreatePreview();
    }

    private void CreatePreview()
    {
        _preview = new ModelHandle(ApplicationHost.RodImage, string.Empty, Array.Empty<ControlItem>());
    }

    /// <summary>
    /// The base icons are created before the hole pick host is added beside them.
    /// </summary>
    protected override void InitializeIcons()
    {
        base.InitializeIcons();
        _holeSelector = new IconMenuItem(StringTable.GetString386(), null, true, 0d);
        HoleSelection.GetControl().IsEnabled = true;
    }

    /// <summary>
    /// When the extra tab is hidden while selected, the secondary dialog's tab is selected instead
    /// so no hidden tab stays active.
    /// </summary>
    private void OnVisibilityToggled(object sender, CheckedChangedEventArgs e)
    {
        bool flag = e.Arg == CheckState.Yes;
        _extraTab.Tab.Control.IsVisible = flag;
        Section.IsVisible(flag);
        if (!flag && _tabs.SelectedTab == _extraTab.Tab)
        {
            _tabs.SelectedTab = ((FileTabBase)_secondaryDialog).GetActiveTab();
        }

        UpdateControls();
    }

    /// <summary>
    /// Tabs are added as secondary dialog, primary dialog, extra tab; the extra tab's initial
    /// visibility follows Section.Height, the same value UpdateVisibilityToggle later puts on the
    /// switch.
    /// </summary>
    private void CreateTabs()
    {
        _secondaryDialog = new SecondaryParameterDialog(Services, EventBindings, Section);
        _secondaryDialog.InitializeView();
        _primaryDialog = new PrimaryParameterDialog(EventBindings, Section);
        ((DialogPageBase)_primaryDialog).BuildLayout();
        _extraTab = new TabHolder(Section.Angle(), false);
        _extraTab.Tab.Control.IsVisible = Section.Height;
        _tabs = new TabControl();
        _tabs.Tabs.Add(((FileTabBase)_secondaryDialog).GetActiveTab());
        _tabs.Tabs.Add(((DialogPageBase)_primaryDialog).Tab);
        _tabs.Tabs.Add(_extraTab.Tab);
    }

    private void CreateOrientationPage()
    {
        _orientationPage = new OrientationPage();
        // The grid starts hidden but is still placed on the parameters form by FillForms.
        _orientationPage.grid.IsVisible = false;
    }

    /// <summary>
    /// Builds one row of two auto-width cells: the framed alignment choices on the left and the
    /// orientation images on the right.
    /// </summary>
    private void CreateAlignmentGrid()
    {
        List<ChoiceItem> list = new List<ChoiceItem>
        {
            new ChoiceItem(Visibility.Hidden, ProfileCatalog.HiddenImage(), UiStrings.StringResource57),
            new ChoiceItem(Visibility.Visible, ProfileCatalog.VisibleImage(), UiStrings.StringResource58),
            new ChoiceItem(Visibility.Collapsed, ProfileCatalog.CollapsedImage(), UiStrings.StringResource59)
        };
        _alignmentGroup = new SelectionGroup<Visibility>(false, null, null);
        _alignmentGroup.SetItems(list);
        _orientationPanel = new ImageChoicePanel(ProfileCatalog.FirstOrientationImage(), ProfileCatalog.SecondOrientationImage());
        FrameControl frameControl = new FrameControl();
        frameControl.HeaderText = UiStrings.StringResource41;
        frameControl.Children.Add(_alignmentGroup.GetControl());
        SetGrid(new GridControl());
        GetGrid().SetDimensions(1, 2);
        GetGrid().SetAutoWidth(0);
        GetGrid().SetAutoWidth(1);
        GetGrid().SetControl(0, 0, frameControl);
        GetGrid().SetControl(0, 1, _orientationPanel.GetGrid());
    }

    /// <summary>
    /// Selection form gets the three pick hosts, view form the preview, native host and alignment
    /// grid, parameters form the orientation grid, toggle and tabs.
    /// </summary>
    private void FillForms()
    {
        _selectionForm.Controls.Add(PrimarySelection.GetControl());
        _selectionForm.Controls.Add(SecondarySelection.GetControl());
        _selectionForm.Controls.Add(HoleSelection.GetControl());
        _viewForm.Controls.Add(_preview.GetControl());
        _viewForm.Controls.Add(NativeHost);
        _viewForm.Controls.Add(GetGrid());
        _parametersForm.Controls.Add(_orientationPage.grid);
        _parametersForm.Controls.Add(_visibilityToggle);
        _parametersForm.Controls.Add(_tabs);
    }

    private void AppendForms()
    {
        AppendForm(_selectionForm);
        AppendForm(_viewForm);
        AppendForm(_parametersForm);
    }

    private void CreateForms()
    {
        _selectionForm = new ControlsWindowForm
        {
            Caption = UiStrings.StringResource13
        };
        _viewForm = new ControlsWindowForm
        {
            Caption = UiStrings.StringResource05
        };
        _parametersForm = new ControlsWindowForm
        {
            Caption = UiStrings.StringResource12
        };
    }

    /// <summary>
    /// Initialized is set while the model is pushed into the controls, so handlers fired by these
    /// programmatic selections return at their guard; if any refresh throws, the flag stays set and
    /// every guarded handler keeps returning.
    /// </summary>
    private void UpdateControls()
    {
        if (Initialized)
        {
            return;
        }

        Initialized = true;
        UpdateAlignment();
        UpdateOrientation();
        UpdateVisibilityToggle();
        _secondaryDialog.Refresh();
        _primaryDialog.Refresh();
        _extraTab.Activate();
        Initialized = false;
    }

    private void UpdateVisibilityToggle()
    {
        _visibilityToggle.IsChecked = Section.Height;
    }

    private void UpdateAlignment()
    {
        // The alignment group follows Section.State and the orientation panel follows
        // Section.Aliases().
        _alignmentGroup.SelectValue(Section.State);
        _orientationPanel.Select(Section.Aliases());
    }

    private void UpdateOrientation()
    {
        _orientationPage.SelectValue(((RodViewModelBase)Section).State());
    }

    /// <summary>
    /// Handlers run whenever the primary pick host reports a ChangeEventArgs.
    /// </summary>
    public void SubscribeItemChanged(EventHandler value)
    {
        _itemChanged += value;
    }

    public void UnsubscribeItemChanged(EventHandler value)
    {
        _itemChanged -= value;
    }

    // The objects removed from the rods' and the holes' lists under the bolted join command's names (each beside the
    // list's pick event of the same name: its handlers drop the records, or the hole face, of the objects removed).
    public void SubscribeItemChanged(EventHandler<SelectionChangedEventArgs> value)
    {
        _primaryDetails += value.Invoke;
    }

    public void SubscribeApplied(EventHandler<SelectionChangedEventArgs> value)
    {
        _secondaryDetails += value.Invoke;
    }

    public void SubscribeReset(EventHandler<SelectionChangedEventArgs> value)
    {
        // Unlike the two overloads above, this one is attached straight to the hole host rather
        // than through a private event.
        HoleSelection.Subscribe(new EventHandler<DetailsEventArgs>(value.Invoke));
    }

    /// <summary>
    /// Raised when the secondary pick host reports a ChangeEventArgs.
    /// </summary>
    public void SubscribeApplied(EventHandler value)
    {
        _applied += value;
    }

    public void UnsubscribeApplied(EventHandler value)
    {
        _applied -= value;
    }

    public void SubscribePrimarySelectionChanged(EventHandler<SelectionChangedEventArgs> value)
    {
        _primarySelectionChanged += value;
    }

    public void UnsubscribePrimarySelectionChanged(EventHandler<SelectionChangedEventArgs> value)
    {
        _primarySelectionChanged -= value;
    }

    public void SubscribeSecondarySelectionChanged(EventHandler<SelectionChangedEventArgs> value)
    {
        _secondarySelectionChanged += value;
    }

    public void UnsubscribeSecondarySelectionChanged(EventHandler<SelectionChangedEventArgs> value)
    {
        _secondarySelectionChanged -= value;
    }

    /// <summary>
    /// Raised when the hole pick host reports a ChangeEventArgs.
    /// </summary>
    public void SubscribeReset(EventHandler value)
    {
        _reset += value;
    }

    public void UnsubscribeReset(EventHandler value)
    {
        _reset -= value;
    }

    public void SubscribeHoleSelectionChanged(EventHandler<SelectionChangedEventArgs> value)
    {
        _holeSelectionChanged += value;
    }

    public void UnsubscribeHoleSelectionChanged(EventHandler<SelectionChangedEventArgs> value)
    {
        _holeSelectionChanged -= value;
    }

    public void SubscribePrimaryDetails(EventHandler<DetailsEventArgs> value)
    {
        _primaryDetails += value;
    }

    public void UnsubscribePrimaryDetails(EventHandler<DetailsEventArgs> value)
    {
        _primaryDetails -= value;
    }

    public void SubscribeSecondaryDetails(EventHandler<DetailsEventArgs> value)
    {
        _secondaryDetails += value;
    }

    public void UnsubscribeSecondaryDetails(EventHandler<DetailsEventArgs> value)
    {
        _secondaryDetails -= value;
    }

    /// <summary>
    /// When Section.IsVisible() is true picks accumulate; otherwise the list is emptied first so it
    /// holds a single end. A record is added only when the host accepts the object, and not at all
    /// when Records() is null.
    /// </summary>
    public void CollectPrimaryRodRecord(ConnectionEnd end, ModelObject modelObject, ModelFace face)
    {
        if (((RodViewModelBase)Section).IsVisible())
        {
            if (PrimarySelection.AddObject(ModelObjectConverter.Convert(end.GetObject())))
            {
                ((RodViewModelBase)Section).Records()?.Add(new RodConnectionGroupedRecord(end, modelObject, face));
            }
        }
        else
        {
            while (PrimarySelection.GetObjects().FirstOrDefault() != null)
            {
                PrimarySelection.RemoveObject(PrimarySelection.GetObjects().First());
            }

            if (PrimarySelection.AddObject(ModelObjectConverter.Convert(end.GetObject())))
            {
                ((RodViewModelBase)Section).Records()?.Add(new RodConnectionGroupedRecord(end, modelObject, face));
            }
        }

        // After refreshing, the first record's profile seeds the angle and width; UpdateAngle may
        // then overwrite both.
        base.Refresh();
        RodConnectionGroupedRecord rodConnectionGroupedRecord = ((RodViewModelBase)Section)?.Records()?.FirstOrDefault();
        if (rodConnectionGroupedRecord != null && rodConnectionGroupedRecord.Profil is RodProfile rodProfile)
        {
            Section.Angle(rodProfile.Section().SlopeAngle());
            ((RodViewModelBase)Section).Width(rodProfile.Section().Width);
        }

        UpdateAngle();
    }

    /// <summary>
    /// Same shape as the primary case, but IsLocked() decides whether picks accumulate, records go
    /// to SelectedRecords(), and no base refresh runs.
    /// </summary>
    public void CollectSecondaryRodRecord(ConnectionEnd end, ModelObject modelObject, ModelFace face)
    {
        if (((RodViewModelBase)Section).IsLocked())
        {
            if (SecondarySelection.AddObject(ModelObjectConverter.Convert(end.GetObject())))
            {
                ((RodViewModelBase)Section).SelectedRecords()?.Add(new RodConnectionGroupedRecord(end, modelObject, face));
            }
        }
        else
        {
            while (SecondarySelection.GetObjects().FirstOrDefault() != null)
            {
                SecondarySelection.RemoveObject(SecondarySelection.GetObjects().First());
            }

            if (SecondarySelection.AddObject(ModelObjectConverter.Convert(end.GetObject())))
            {
                ((RodViewModelBase)Section).SelectedRecords()?.Add(new RodConnectionGroupedRecord(end, modelObject, face));
            }
        }

        RodConnectionGroupedRecord rodConnectionGroupedRecord = ((RodViewModelBase)Section)?.SelectedRecords()?.FirstOrDefault();
        if (rodConnectionGroupedRecord != null && rodConnectionGroupedRecord.Profil is RodProfile rodProfile)
        {
            // Height and flange width of the first secondary profile become the section's height
            // and width.
            Section.Height(rodProfile.Section().Height);
            Section.Width(rodProfile.Section().FlangeWidth());
        }

        UpdateAngle();
    }

    /// <summary>
    /// Does nothing until both lists have a first record and the primary one has a profile; the
    /// angle between the two first profiles is rounded to two decimals with banker's rounding, so
    /// 30.004 becomes 30.0.
    /// </summary>
    private void UpdateAngle()
    {
        if (((RodViewModelBase)Section).Records() == null || ((RodViewModelBase)Section).Records().Count <= 0 || ((RodViewModelBase)Section).Records()[0].Profil == null ||
            ((RodViewModelBase)Section).SelectedRecords() == null || ((RodViewModelBase)Section).SelectedRecords().Count <= 0 || ((RodViewModelBase)Section).SelectedRecords()[0] == null) return;
        // Passed by reference as the call requires; its value is not read afterwards.
        ushort headPosition_pos = 0;
        ((RodViewModelBase)Section).Angle(Math.Round(global::g.Logger.AngleBetween(((RodViewModelBase)Section).Records()[0].Profil,
                ((RodViewModelBase)Section).SelectedRecords()[0].Profil, ref headPosition_pos), 2,
            MidpointRounding.ToEven));
        RodConnectionGroupedRecord rodConnectionGroupedRecord = ((RodViewModelBase)Section)?.Records()?.FirstOrDefault();
        // Width is divided by the absolute sine of (90 minus the angle) after ToRadians; a sine of
        // 0.5 turns width 100 into 200, and a sine of zero gives an infinite width since this is
        // double division.
        if (rodConnectionGroupedRecord != null && rodConnectionGroupedRecord.Profil is RodProfile rodProfile && Section.NeedsAdjustment())
        {
            ((RodViewModelBase)Section).Width(rodProfile.Section().Width / Math.Abs(Math.Sin(global::g.Logger.ToRadians(90.0 - ((RodViewModelBase)Section).Angle()))));
        }
    }

    /// <summary>
    /// Keeps a single hole face: the list is emptied first. It indexes SelectedRecords()[0] without
    /// a check, so at least one secondary record must exist before this is called.
    /// </summary>
    public void SetHoleFace(ModelObject modelObject, ModelFace face)
    {
        while (HoleSelection.GetObjects().FirstOrDefault() != null)
        {
            HoleSelection.RemoveObject(HoleSelection.GetObjects().First());
        }

        if (HoleSelection.AddObject(modelObject))
        {
            RodSourceRef.SelectedRecords()[0].ModelFace = face;
            RodSourceRef.SelectedRecords()[0].FaceObject = modelObject;
        }
    }

    /// <summary>
    /// Removes the face object stored by SetHoleFace; with no secondary records it does nothing.
    /// </summary>
    public void ClearHoleSelection()
    {
        if (RodSourceRef.SelectedRecords().Count > 0)
        {
            HoleSelection.RemoveObject(RodSourceRef.SelectedRecords()[0].FaceObject);
        }
    }

    /// <summary>
    /// The preview is disposed whatever the value of disposing.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        _preview.Dispose();
    }

    /// <summary>
    /// The handlers below only forward host events to the matching private event, keeping sender
    /// and arguments unchanged.
    /// </summary>
    private void OnPrimaryDetails(object sender, DetailsEventArgs e)
    {
        _primaryDetails?.Invoke(sender, e);
    }

    private void OnPrimarySelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        _primarySelectionChanged?.Invoke(sender, e);
    }

    private void OnPrimaryChanged(object sender, ChangeEventArgs e)
    {
        _itemChanged?.Invoke(sender, e);
    }

    private void OnSecondaryDetails(object sender, DetailsEventArgs e)
    {
        _secondaryDetails?.Invoke(sender, e);
    }

    private void OnSecondarySelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        _secondarySelectionChanged?.Invoke(sender, e);
    }

    private void OnSecondaryChanged(object sender, ChangeEventArgs e)
    {
        _applied?.Invoke(sender, e);
    }

    private void OnHoleChanged(object sender, ChangeEventArgs e)
    {
        _reset?.Invoke(sender, e);
    }

    private void OnHoleSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        _holeSelectionChanged?.Invoke(sender, e);
    }
}
