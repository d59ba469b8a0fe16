/*
 * Builds and drives a dialog window for picking outlines in a preview drawing and entering six
 * measurement parameters plus two free numeric inputs. The constructor creates the controls, wires
 * their events and lays them out in a six-row grid. The preview's Loaded event then turns on
 * multiple selection and sends the first state snapshot. Mode, focus and click events update a
 * shared OutlineState (mode kind and highlighted name), which SendData pushes into the preview.
 * Clicks on outlines add or remove names in m_SelectedNames, and ApplySelection turns that list
 * into outline colours. Listeners learn of changes through PropertyChanged, and the property names
 * raised change once ShowExtendedOptions has been called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using A;
using a;
using c;
using E;
using k;
using App.Settings.Localization;
using m;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model2D;
using CommandSettings = Bootstrap.IResolver;
using PanelEventArgs = Measurement.MaterialSelectedEventArgs;
using NamedValue = k.NamedValue;
using BindingEntry = k.BindingEntry;

namespace App.Settings
{
    /// <summary>
    /// Implements INotifyPropertyChanged, so an owner can follow mode, input, toggle, panel and
    /// click changes through the names passed to RaisePropertyChanged.
    /// </summary>
    public class OutlineSelectionDialog : INotifyPropertyChanged
    {
        /// <summary>
        /// Resolver passed in by the caller. It is used only to build the DocumentPanel in
        /// CreateDialogControls.
        /// </summary>
        private readonly CommandSettings m_settings;
        /// <summary>
        /// Set only by ShowExtendedOptions and never cleared. While true, handlers raise
        /// per-control or per-event property names instead of the shared GetString24 name, and
        /// picking a base mode removes the extra mode item.
        /// </summary>
        private bool m_extendedOptions;
        /// <summary>
        /// When true, mouse clicks only toggle the first outline group (names containing
        /// GetString61), and SetInputsVisible picks the alternative filter hint.
        /// </summary>
        private bool m_outlinesOnly;
        /// <summary>
        /// Created in the constructor with the three focus and apply handlers. The bound parameter
        /// rows therefore report through the same methods as the two free inputs.
        /// </summary>
        private readonly CommandBinder m_binder;

        /// <summary>
        /// The six BoundItem fields are filled through the ref arguments in CreateDialogControls
        /// and stay null before that.
        /// </summary>
        private BoundItem m_widthItem;
        private BoundItem m_heightItem;
        private BoundItem m_depthItem;
        private BoundItem m_areaItem;
        private BoundItem m_volumeItem;
        private BoundItem m_perimeterItem;

        /// <summary>
        /// Holds the six parameter rows; CreateItemsGroup places it in the layout.
        /// </summary>
        private ItemBindingSet m_itemSet;

        /// <summary>
        /// Sub-grid holding the two labels and free inputs, built by CreateGroupsOfControls;
        /// SetInputsVisible hides its controls one by one.
        /// </summary>
        private GridControl m_inputsGroup;

        private SelectControl m_modeSelector;
        private SelectControl m_secondarySelector;

        private StaticTextControl m_firstLabel;
        private StaticTextControl m_secondLabel;

        private NumericInputControl m_firstInput;
        private NumericInputControl m_secondInput;

        private ToggleControl m_filterToggle;

        private DocumentPanel m_contextPanel;

        private ControlsWindowForm m_windowForm;

        /// <summary>
        /// Shared state read by SendData: the mode kind set by the mode handler and the name stored
        /// by the focus handlers.
        /// </summary>
        private OutlineState m_state;

        private DrawingView m_outlineView;

        /// <summary>
        /// Names of outlines to mark in the preview; ApplySelection colours every outline whose
        /// name equals an entry. Mouse clicks grow and shrink it, SetInputsVisible reseeds or
        /// empties it, and it is replaced whenever SelectedNames is read or set.
        /// </summary>
        private List<string> m_SelectedNames = new List<string>();

        /// <summary>
        /// The six backing parameters start at 0.0 and are handed to the binder, one per parameter
        /// row.
        /// </summary>
        private Parameter m_widthValue = new Parameter(0.0);

        private Parameter m_heightValue = new Parameter(0.0);

        private Parameter m_depthValue = new Parameter(0.0);

        private Parameter m_areaValue = new Parameter(0.0);

        private Parameter m_volumeValue = new Parameter(0.0);

        private Parameter m_perimeterValue = new Parameter(0.0);

        /// <summary>
        /// Private wrappers over the backing parameters; their getters are what
        /// CreateDialogControls passes to AddParameterField.
        /// </summary>
        private Parameter WidthValue
        {
            get
            {
                return this.m_widthValue;
            }
            set
            {
                this.m_widthValue = value;
            }
        }

        private Parameter HeightValue
        {
            get
            {
                return this.m_heightValue;
            }
            set
            {
                this.m_heightValue = value;
            }
        }

        private Parameter DepthValue
        {
            get
            {
                return this.m_depthValue;
            }
            set
            {
                this.m_depthValue = value;
            }
        }

        private Parameter AreaValue
        {
            get
            {
                return this.m_areaValue;
            }
            set
            {
                this.m_areaValue = value;
            }
        }

        private Parameter VolumeValue
        {
            get
            {
                return this.m_volumeValue;
            }
            set
            {
                this.m_volumeValue = value;
            }
        }

        private Parameter PerimeterValue
        {
            get
            {
                return this.m_perimeterValue;
            }
            set
            {
                this.m_perimeterValue = value;
            }
        }

        /// <summary>
        /// Public access to the rows filled by AddParameterField; the mode handler and
        /// SetWidthEnabled dereference these without a null check.
        /// </summary>
        public BoundItem WidthItem
        {
            get
            {
                return this.m_widthItem;
            }
            set
            {
                this.m_widthItem = value;
            }
        }

        public BoundItem HeightItem
        {
            get
            {
                return this.m_heightItem;
            }
            set
            {
                this.m_heightItem = value;
            }
        }

        public BoundItem DepthItem
        {
            get
            {
                return this.m_depthItem;
            }
            set
            {
                this.m_depthItem = value;
            }
        }

        public BoundItem AreaItem
        {
            get
            {
                return this.m_areaItem;
            }
            set
            {
                this.m_areaItem = value;
            }
        }

        public BoundItem VolumeItem
        {
            get
            {
                return this.m_volumeItem;
            }
            set
            {
                this.m_volumeItem = value;
            }
        }

        public BoundItem PerimeterItem
        {
            get
            {
                return this.m_perimeterItem;
            }
            set
            {
                this.m_perimeterItem = value;
            }
        }

        public SelectControl ModeSelector
        {
            get
            {
                return this.m_modeSelector;
            }
            set
            {
                this.m_modeSelector = value;
            }
        }

        public SelectControl SecondarySelector
        {
            get
            {
                return this.m_secondarySelector;
            }
            set
            {
                this.m_secondarySelector = value;
            }
        }

        private StaticTextControl FirstLabel
        {
            get
            {
                return this.m_firstLabel;
            }
            set
            {
                this.m_firstLabel = value;
            }
        }

        private StaticTextControl SecondLabel
        {
            get
            {
                return this.m_secondLabel;
            }
            set
            {
                this.m_secondLabel = value;
            }
        }

        public NumericInputControl FirstInput
        {
            get
            {
                return this.m_firstInput;
            }
            set
            {
                this.m_firstInput = value;
            }
        }

        public NumericInputControl SecondInput
        {
            get
            {
                return this.m_secondInput;
            }
            set
            {
                this.m_secondInput = value;
            }
        }

        public ToggleControl FilterToggle
        {
            get
            {
                return this.m_filterToggle;
            }
            set
            {
                this.m_filterToggle = value;
            }
        }

        /// <summary>
        /// Built from m_settings. Its control sits in the second grid row, and ContextPanel_Changed
        /// handles its change event.
        /// </summary>
        public DocumentPanel ContextPanel
        {
            get
            {
                return this.m_contextPanel;
            }
            set
            {
                this.m_contextPanel = value;
            }
        }

        public ControlsWindowForm WindowForm
        {
            get
            {
                return this.m_windowForm;
            }
            set
            {
                this.m_windowForm = value;
            }
        }

        public void ShowExtendedOptions()
        {
            this.m_extendedOptions = true;
            // Index 3 follows the three base modes. ModeSelector is created in the constructor, so
            // this must be called after construction.
            this.ModeSelector.Items.Insert(3, new SelectControlItem(StringTable.GetString26(), StringTable.GetString27()));
        }

        /// <summary>
        /// Reading has a side effect: the getter rebuilds the list from the outlines currently
        /// coloured 202.0 in the preview and stores it in m_SelectedNames. Setting stores the list
        /// and recolours the preview at once.
        /// </summary>
        public List<string> SelectedNames
        {
            get
            {
                return this.CollectSelectedNames();
            }
            set
            {
                this.m_SelectedNames = value;
                this.ApplySelection(this.m_SelectedNames);
            }
        }

        /// <summary>
        /// Read by SetInputsVisible and the mouse handler. Changing it does not update the hint or
        /// the colours until one of those runs.
        /// </summary>
        public bool IsOutlinesOnly
        {
            get
            {
                return this.m_outlinesOnly;
            }
            set
            {
                this.m_outlinesOnly = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The private setter means only CreateDialogControls assigns the preview view.
        /// </summary>
        public DrawingView OutlineView
        {
            get
            {
                return this.m_outlineView;
            }
            private set
            {
                this.m_outlineView = value;
            }
        }

        /// <summary>
        /// Order matters. Controls must exist before SubscribeEvents attaches handlers to them and
        /// before CreateGroupsOfControls lays them out. The Loaded handler defers multiple
        /// selection and the first SendData until the view has loaded.
        /// </summary>
        public OutlineSelectionDialog(CommandSettings settings)
        {
            this.m_settings = settings;
            this.m_state = new OutlineState();
            // The same three handler methods also serve the two free inputs (wired in
            // SubscribeEvents), which is why each one tests the sender's type.
            this.m_binder = new CommandBinder(new EventHandler(this.Input_GotFocus), new EventHandler(this.Input_LostFocus), new EventHandler(this.Input_ChangesApplied));
            this.WindowForm = new ControlsWindowForm(StringTable.GetString28());
            this.WindowForm.Caption = CommandLabels.FC();
            this.CreateDialogControls();
            this.SubscribeEvents();
            this.WindowForm.Controls.Add(this.CreateGroupsOfControls());
            this.OutlineView.AddLoadedHandler(new System.Windows.RoutedEventHandler(this.OutlineView_Loaded));
        }

        private void CreateDialogControls()
        {
            this.m_itemSet = new ItemBindingSet(new RowFactory(), CommandBinder.a(), 6, CommandBinder.C());
            // Each row pairs two labels, a backing parameter and an ItemData (a name and a
            // property name). The focus handlers later read the name, and Input_ChangesApplied
            // reads the property name. The BoundItem field is passed by ref so AddParameterField
            // can fill it.
            this.m_itemSet.A(new BindingEntry[]
            {
                    this.m_binder.AddParameterField(CommandLabels.B(), CommandLabels.QV(), this.WidthValue, new ItemData(StringTable.GetString7(), StringTable.GetString29()), ref this.m_widthItem),
                    this.m_binder.AddParameterField(CommandLabels.aW(), CommandLabels.gA(), this.HeightValue, new ItemData(StringTable.GetString9(), StringTable.GetString30()), ref this.m_heightItem),
                    this.m_binder.AddParameterField(CommandLabels.BV(), CommandLabels.Gw(), this.DepthValue, new ItemData(StringTable.GetString11(), StringTable.GetString31()), ref this.m_depthItem),
                    this.m_binder.AddParameterField(CommandLabels.CU(), CommandLabels.GX(), this.AreaValue, new ItemData(StringTable.GetString13(), StringTable.GetString32()), ref this.m_areaItem),
                    this.m_binder.AddParameterField(CommandLabels.cT(), CommandLabels.aw(), this.VolumeValue, new ItemData(StringTable.GetString15(), StringTable.GetString33()), ref this.m_volumeItem),
                    this.m_binder.AddParameterField(CommandLabels.DB(), CommandLabels.aX(), this.PerimeterValue, new ItemData(StringTable.GetString17(), StringTable.GetString34()), ref this.m_perimeterItem)
            });
            // Gives each BoundItem key registered with the binder the same numeric setup as the
            // two free inputs.
            foreach (BoundItem item in this.m_binder.aX.Keys.OfType<BoundItem>())
            {
                this.CreateNumericInputValues(item.g());
            }
            this.FirstLabel = new StaticTextControl(StringTable.GetString35(), CommandLabels.KZ());
            this.SecondLabel = new StaticTextControl(StringTable.GetString36(), CommandLabels.QV());
            this.FirstInput = new NumericInputControl(StringTable.GetString37());
            // Both free inputs carry the same name, GetString38, in their ItemData, so focusing
            // either one stores the same highlighted name; only their property names differ.
            this.FirstInput.Tag = new ItemData(StringTable.GetString38(), StringTable.GetString39());
            this.SecondInput = new NumericInputControl(StringTable.GetString40());
            this.SecondInput.Tag = new ItemData(StringTable.GetString38(), StringTable.GetString41());
            this.CreateNumericInputValues(this.FirstInput);
            this.CreateNumericInputValues(this.SecondInput);
            this.FilterToggle = new ToggleControl(StringTable.GetString42(), CommandLabels.eY(), ToggleControlType.CheckBox);
            // Runs after the labels and inputs exist, because it calls SetInputsVisible on them.
            // OutlineView is still null here, so the ApplySelection inside returns early and only
            // m_SelectedNames is seeded with the three default names.
            this.CreateToggleControlValues();
            this.ModeSelector = new SelectControl(StringTable.GetString43());
            this.CreateModeSelectorItems();
            this.SecondarySelector = new SelectControl(StringTable.GetString44());
            this.ContextPanel = new DocumentPanel(this.m_settings);
            // The drawing path is AppPaths.BMC joined with m_state.BMj. The view opens with no
            // named values, which arrive later through SendData.
            this.OutlineView = new DrawingView(string.Concat(AppPaths.BMC, this.m_state.BMj), this.m_state.A(), Array.Empty<NamedValue>());
        }

        /// <summary>
        /// Starting checked means the free inputs start visible and the default names are seeded.
        /// </summary>
        private void CreateToggleControlValues()
        {
            this.FilterToggle.CheckState = CheckState.Checked;
            this.FilterToggle.HintText = CommandLabels.ey();
            // A zero delay shows the hint at once, and the duration sets how long it stays.
            this.FilterToggle.HintDelay = 0;
            this.FilterToggle.HintDuration = 10000;
            this.SetInputsVisible(this.FilterToggle.IsChecked.Value);
        }

        /// <summary>
        /// Shared setup for every numeric field: variables allowed, minimum 0, step 1 and no timed
        /// auto-apply. Free inputs therefore commit in Input_LostFocus through ApplyChanges.
        /// </summary>
        private void CreateNumericInputValues(NumericInputControl numericInputControl)
        {
            numericInputControl.AllowVariable = true;
            numericInputControl.ManyValuesText = CommandLabels.bZ();
            numericInputControl.SetMin(0.0);
            numericInputControl.AutoApplyByTimeout = false;
            numericInputControl.IncrementStep = 1.0;
        }

        private void CreateModeSelectorItems()
        {
            // The base modes take indexes 0 to 2. ShowExtendedOptions inserts its item at index 3,
            // and mode handling removes index 3.
            this.ModeSelector.Mode = SelectControlMode.ComboBox;
            this.ModeSelector.Items.Insert(0, new SelectControlItem(StringTable.GetString45(), CommandLabels.IV()));
            this.ModeSelector.Items.Insert(1, new SelectControlItem(StringTable.GetString46(), CommandLabels.Fc()));
            this.ModeSelector.Items.Insert(2, new SelectControlItem(StringTable.GetString47(), CommandLabels.FI()));
        }

        /// <summary>
        /// Covers the free inputs, toggle, mode selector, panel and view. The bound rows get their
        /// focus and apply events through the binder built in the constructor.
        /// </summary>
        private void SubscribeEvents()
        {
            this.ModeSelector.SelectedItemChanged += new EventHandler<SelectControlItemChangedEventArgs>(this.ModeSelector_SelectedItemChanged);
            this.FirstInput.GotFocus += new EventHandler<BaseEventArgs>(this.Input_GotFocus);
            this.FirstInput.LostFocus += new EventHandler<BaseEventArgs>(this.Input_LostFocus);
            this.FirstInput.ChangesApplied += new EventHandler<BaseEventArgs>(this.Input_ChangesApplied);
            this.SecondInput.GotFocus += new EventHandler<BaseEventArgs>(this.Input_GotFocus);
            this.SecondInput.LostFocus += new EventHandler<BaseEventArgs>(this.Input_LostFocus);
            this.SecondInput.ChangesApplied += new EventHandler<BaseEventArgs>(this.Input_ChangesApplied);
            this.FilterToggle.CheckedChanged += new EventHandler<CheckedChangedEventArgs>(this.FilterToggle_CheckedChanged);
            this.ContextPanel.A(new EventHandler<PanelEventArgs>(this.ContextPanel_Changed));
            this.OutlineView.AddMouseDownHandler(new TFlex.ControlMouseDown(this.OutlineView_MouseDown));
        }

        /// <summary>
        /// A context panel change raises GetString24 normally and GetString48 once extended options
        /// are on.
        /// </summary>
        private void ContextPanel_Changed(object sender, PanelEventArgs args)
        {
            this.RaisePropertyChanged(!this.m_extendedOptions ? StringTable.GetString24() : StringTable.GetString48());
        }

        /// <summary>
        /// Six rows and one column, top to bottom: preview, context panel, mode row, parameter
        /// rows, filter toggle and free inputs. The inputs group is kept in m_inputsGroup.
        /// </summary>
        private GridControl CreateGroupsOfControls()
        {
            var gridControl = new GridControl(StringTable.GetString49(), 6, 1);
            GridControl modeGroup = this.CreateModeGroup();
            GridControl itemsGroup = this.CreateItemsGroup();
            this.m_inputsGroup = this.CreateInputsGroup();
            var previewGroup = this.CreatePreviewGroup();

            gridControl.SetControl(0, 0, previewGroup);
            gridControl.SetControl(1, 0, this.ContextPanel.a());
            gridControl.SetControl(2, 0, modeGroup);
            gridControl.SetControl(3, 0, itemsGroup);
            gridControl.SetControl(4, 0, this.FilterToggle);
            gridControl.SetControl(5, 0, this.m_inputsGroup);

            return gridControl;
        }

        private GridControl CreatePreviewGroup()
        {
            var gridControl = new GridControl(StringTable.GetString50(), 1, 1);
            gridControl.SetControl(0, 0, this.OutlineView.GetControl());
            // A minimum width of 150 keeps the preview from collapsing in the layout.
            gridControl.MinWidth = 150.0;
            return gridControl;
        }

        private GridControl CreateModeGroup()
        {
            // The label takes a fifth of the row and the mode selector the rest.
            var gridControl = new GridControl(StringTable.GetString51(), 1, 2)
            {
                WidthRatios = {
                    [0] = 0.2,
                    [1] = 0.8
                }
            };
            gridControl.SetControl(0, 0, new StaticTextControl
            {
                Text = LocalizedStrings.GetResourceString()
            });

            gridControl.SetControl(0, 1, this.ModeSelector);

            return gridControl;
        }

        private GridControl CreateInputsGroup()
        {
            // Two rows of label plus input, with the same 0.2/0.8 split as the mode row.
            var gridControl = new GridControl(StringTable.GetString52(), 2, 2)
            {
                WidthRatios = {
                    [0] = 0.2,
                    [1] = 0.8
                }
            };
            gridControl.SetControl(0, 0, this.FirstLabel);
            gridControl.SetControl(0, 1, this.FirstInput);
            gridControl.SetControl(1, 0, this.SecondLabel);
            gridControl.SetControl(1, 1, this.SecondInput);
            return gridControl;
        }

        private GridControl CreateItemsGroup()
        {
            var gridControl = new GridControl(StringTable.GetString53(), 1, 1);
            gridControl.SetControl(0, 0, this.m_itemSet.A());
            return gridControl;
        }

        public void ValidateModeText(int mode, string text)
        {
            if (mode != 0 && mode != 1 && mode != 2)
            {
                if (mode != 3 || !(text != DefaultText.D()))
                {
                    if (mode != 3 || !(text == DefaultText.D()))
                    {
                        return;
                    }
                }
            }
        }

        public void ApplyFlag(string name, bool value)
        {
        }

        /// <summary>
        /// Does nothing when there are no subscribers; otherwise the handler gets this dialog as
        /// sender.
        /// </summary>
        private void RaisePropertyChanged(string propName)
        {
            if (this.PropertyChanged == null)
            {
                return;
            }
            this.PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }

        /// <summary>
        /// Forwards the flag to WidthItem; the two branches differ only in the value passed.
        /// </summary>
        public void SetWidthEnabled(bool enabled)
        {
            if (enabled)
            {
                this.WidthItem.A(true);
                return;
            }
            this.WidthItem.A(false);
        }

        /// <summary>
        /// Showing or hiding the inputs also reseeds or clears the selection, so the preview
        /// colours follow the toggle.
        /// </summary>
        private void FilterToggle_CheckedChanged(object sender, EventArgs e)
        {
            this.SetInputsVisible(this.FilterToggle.IsChecked.Value);
            if (!this.m_extendedOptions)
            {
                this.RaisePropertyChanged(StringTable.GetString24());
                return;
            }
            this.RaisePropertyChanged(StringTable.GetString54());
        }

        /// <summary>
        /// Each branch matches the selected item's Id against the Id string the item was created
        /// with and sets two flags per parameter row: one passed to m_binder.A and its inverse
        /// passed to the item's b. The first mode sets width and height, the second adds depth and
        /// volume, and the third mode and the extended item set all six.
        /// </summary>
        private void ModeSelector_SelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            this.RaisePropertyChanged(StringTable.GetString55());
            // Stays -1 when the extended item (or an unknown Id) is picked. The extended item is
            // then not removed, and the state kind becomes -1.
            int num = -1;
            if (this.ModeSelector.SelectedItem.Id == StringTable.GetString45())
            {
                num = 0;
                this.m_binder.A(this.WidthItem, true);
                this.m_binder.A(this.HeightItem, true);
                this.m_binder.A(this.VolumeItem, false);
                this.m_binder.A(this.PerimeterItem, false);
                this.m_binder.A(this.DepthItem, false);
                this.m_binder.A(this.AreaItem, false);
                this.WidthItem.b(false);
                this.HeightItem.b(false);
                this.VolumeItem.b(true);
                this.PerimeterItem.b(true);
                this.DepthItem.b(true);
                this.AreaItem.b(true);
            }
            else if (this.ModeSelector.SelectedItem.Id == StringTable.GetString46())
            {
                num = 1;
                this.m_binder.A(this.WidthItem, true);
                this.m_binder.A(this.HeightItem, true);
                this.m_binder.A(this.VolumeItem, true);
                this.m_binder.A(this.PerimeterItem, false);
                this.m_binder.A(this.DepthItem, true);
                this.m_binder.A(this.AreaItem, false);
                this.WidthItem.b(false);
                this.HeightItem.b(false);
                this.VolumeItem.b(false);
                this.PerimeterItem.b(true);
                this.DepthItem.b(false);
                this.AreaItem.b(true);
            }
            else if (this.ModeSelector.SelectedItem.Id == StringTable.GetString47())
            {
                num = 2;
                this.m_binder.A(this.WidthItem, true);
                this.m_binder.A(this.HeightItem, true);
                this.m_binder.A(this.VolumeItem, true);
                this.m_binder.A(this.PerimeterItem, true);
                this.m_binder.A(this.DepthItem, true);
                this.m_binder.A(this.AreaItem, true);
                this.WidthItem.b(false);
                this.HeightItem.b(false);
                this.VolumeItem.b(false);
                this.PerimeterItem.b(false);
                this.DepthItem.b(false);
                this.AreaItem.b(false);
            }
            else if (this.ModeSelector.SelectedItem.Id == StringTable.GetString26())
            {
                this.m_binder.A(this.WidthItem, true);
                this.m_binder.A(this.HeightItem, true);
                this.m_binder.A(this.VolumeItem, true);
                this.m_binder.A(this.PerimeterItem, true);
                this.m_binder.A(this.DepthItem, true);
                this.m_binder.A(this.AreaItem, true);
                this.WidthItem.b(false);
                this.HeightItem.b(false);
                this.VolumeItem.b(false);
                this.PerimeterItem.b(false);
                this.DepthItem.b(false);
                this.AreaItem.b(false);
            }
            if (num != 3)
            {
                this.ValidateModeText(num, StringTable.GetString38());
            }
            // Once a base mode is picked, the extended item at index 3 is removed. The count check
            // keeps a second removal from hitting a missing index.
            if (this.m_extendedOptions && num != -1 && this.ModeSelector.Items.Count > 3)
            {
                this.ModeSelector.Items.RemoveAt(3);
            }
            // Must come before SendData, which reads the kind back from m_state when it builds the
            // snapshot.
            this.m_state.SetKind(num);
            this.SendData();
            this.RaisePropertyChanged(StringTable.GetString56());
        }

        /// <summary>
        /// Applied values raise the shared GetString24 name unless extended options are on; then
        /// the name comes from the control's ItemData, read through H for bound rows and through
        /// Tag for free inputs.
        /// </summary>
        private void Input_ChangesApplied(object sender, EventArgs e)
        {
            var boundItem = sender as BoundItem;
            if (boundItem != null)
            {
                this.RaisePropertyChanged(!this.m_extendedOptions ? StringTable.GetString24() : ((ItemData)boundItem.H()).GetPropertyName());
            }
            NumericInputControl numericInputControl = sender as NumericInputControl;
            if (numericInputControl != null)
            {
                this.RaisePropertyChanged(!this.m_extendedOptions ? StringTable.GetString24() : ((ItemData)numericInputControl.Tag).GetPropertyName());
            }
        }

        /// <summary>
        /// The highlight follows focus. Any old highlight is cleared, then the focused control's
        /// ItemData name is stored (a null name becomes empty) and pushed to the preview.
        /// </summary>
        private void Input_GotFocus(object sender, EventArgs e)
        {
            this.m_state.ClearHighlighted();
            var boundItem = sender as BoundItem;
            if (boundItem != null)
            {
                string str = ((ItemData)boundItem.H()).GetName() ?? string.Empty;
                this.m_state.SetHighlighted(str);
            }
            else
            {
                NumericInputControl numericInputControl = sender as NumericInputControl;
                if (numericInputControl != null)
                {
                    string str1 = ((ItemData)numericInputControl.Tag).GetName() ?? string.Empty;
                    this.m_state.SetHighlighted(str1);
                }
            }
            this.SendData();
        }

        /// <summary>
        /// Clears the highlight, commits any pending input (ApplyChanges for free inputs, G for
        /// bound rows), then resends the state so the preview drops the highlight.
        /// </summary>
        private void Input_LostFocus(object sender, EventArgs e)
        {
            this.m_state.ClearHighlighted();
            var boundItem = sender as BoundItem;
            if (boundItem != null)
            {
                boundItem.G();
            }
            else
            {
                NumericInputControl numericInputControl = sender as NumericInputControl;
                if (numericInputControl != null)
                {
                    numericInputControl.ApplyChanges();
                }
            }
            this.SendData();
        }

        /// <summary>
        /// When visible, shows the labels and inputs, picks the hint from IsOutlinesOnly and seeds
        /// the three default names if none are chosen, then recolours. When hidden, hides them,
        /// restores the default hint, and clears both the list and the preview marks.
        /// </summary>
        public void SetInputsVisible(bool visible)
        {
            if (visible)
            {
                this.FirstLabel.IsVisible = true;
                this.SecondLabel.IsVisible = true;
                this.FirstInput.IsVisible = true;
                this.SecondInput.IsVisible = true;
                ControlVisibility.A(this.SecondInput, false);
                ControlVisibility.A(this.FirstInput, false);
                if (this.IsOutlinesOnly)
                {
                    this.FilterToggle.HintText = CommandLabels.Fe();
                }
                else
                {
                    this.FilterToggle.HintText = CommandLabels.ey();
                }
                if (this.m_SelectedNames.Count == 0)
                {
                    this.m_SelectedNames = new List<string>()
                    {
                        StringTable.GetString57(),
                        StringTable.GetString58(),
                        StringTable.GetString59()
                    };
                }
                this.ApplySelection(this.m_SelectedNames);
                return;
            }
            this.FirstLabel.IsVisible = false;
            this.SecondLabel.IsVisible = false;
            this.SecondInput.IsVisible = false;
            this.FirstInput.IsVisible = false;
            ControlVisibility.A(this.SecondInput, true);
            ControlVisibility.A(this.FirstInput, true);
            this.FilterToggle.HintText = CommandLabels.ey();
            this.m_SelectedNames = new List<string>();
            this.ApplySelection(new List<string>());
        }

        /// <summary>
        /// Rebuilds the preview's parameters each time from two values: the kind as a double and
        /// the highlighted name, wrapped with m_state.A() in a ParameterSnapshot. For example,
        /// after picking the second mode and focusing the width row, it sends kind 1.0 and the
        /// width row's ItemData name.
        /// </summary>
        private void SendData()
        {
            var values = new List<NamedValue>
            {
                new NamedValue(StringTable.GetString60(), (double) this.m_state.GetKind()),
                new NamedValue(StringTable.GetString25(), this.m_state.GetHighlighted())
            };
            this.OutlineView.ApplySnapshot(new ParameterSnapshot(this.m_state.A(), values.ToArray()));
        }

        /// <summary>
        /// When the view loads, turns on multiple selection in its document and sends the first
        /// snapshot, so the preview reflects the current kind.
        /// </summary>
        private void OutlineView_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.OutlineView.GetDocument().Selection.EnableMultipleSelection(true);
            this.SendData();
        }

        /// <summary>
        /// Acts only while the filter toggle is checked and the sender has a document. The
        /// selection filter allows outlines only, so the picked object is an outline or null.
        /// </summary>
        private void OutlineView_MouseDown(object sender, TFlex.ControlEventArgs e)
        {
            if (!this.FilterToggle.IsChecked.Value)
            {
                return;
            }
            var control = sender as TFlex.Control;
            if (((control != null ? control.Document : null) == null))
            {
                return;
            }

            var selectionFilter = new SelectionFilter();
            selectionFilter.DisableAllTypes();
            selectionFilter.Enable(ObjectType.Outline);
            var modelObject = control.Select(e.x, e.y, selectionFilter);
            if (modelObject != null)
            {
                // Colour 0.0 means the outline is unmarked, because ApplySelection resets every
                // outline to 0.0, so a click adds its names. Any other colour counts as marked, so
                // a click removes them. For example, clicking an unmarked outline whose name
                // contains GetString61 appends GetString57, 58 and 59; ApplySelection then colours
                // those outlines 202.0, and a second click removes the three names again.
                if ((modelObject as Outline).Color.Value == 0.0)
                {
                    string str = modelObject.Name;
                    // Group names expand to fixed name sets. In outlines-only mode only the first
                    // group is handled, and clicks on other outlines leave the list unchanged.
                    if (str.Contains(StringTable.GetString61()))
                    {
                        this.m_SelectedNames.Add(StringTable.GetString57());
                        this.m_SelectedNames.Add(StringTable.GetString58());
                        this.m_SelectedNames.Add(StringTable.GetString59());
                    }
                    else if (str.Contains(StringTable.GetString62()) && !this.IsOutlinesOnly)
                    {
                        this.m_SelectedNames.Add(StringTable.GetString63());
                        this.m_SelectedNames.Add(StringTable.GetString64());
                        this.m_SelectedNames.Add(StringTable.GetString65());
                    }
                    else if (str.Contains(StringTable.GetString66()) && !this.IsOutlinesOnly)
                    {
                        this.m_SelectedNames.Add(StringTable.GetString67());
                        this.m_SelectedNames.Add(StringTable.GetString68());
                    }
                    else if (!this.IsOutlinesOnly)
                    {
                        this.m_SelectedNames.Add(str);
                    }
                }
                else if ((modelObject as Outline).Color.Value != 0.0)
                {
                    string str1 = modelObject.Name;
                    if (str1.Contains(StringTable.GetString61()))
                    {
                        this.m_SelectedNames.Remove(StringTable.GetString57());
                        this.m_SelectedNames.Remove(StringTable.GetString58());
                        this.m_SelectedNames.Remove(StringTable.GetString59());
                    }
                    else if (str1.Contains(StringTable.GetString62()) && !this.IsOutlinesOnly)
                    {
                        this.m_SelectedNames.Remove(StringTable.GetString63());
                        this.m_SelectedNames.Remove(StringTable.GetString64());
                        this.m_SelectedNames.Remove(StringTable.GetString65());
                    }
                    else if (str1.Contains(StringTable.GetString66()) && !this.IsOutlinesOnly)
                    {
                        this.m_SelectedNames.Remove(StringTable.GetString67());
                        this.m_SelectedNames.Remove(StringTable.GetString68());
                    }
                    else if (!this.IsOutlinesOnly)
                    {
                        // List.Remove drops only the first equal entry, so a name added twice
                        // takes two removals.
                        this.m_SelectedNames.Remove(str1);
                    }
                }
                // Recolours from the updated list. An empty list leaves every outline at 0.0, and
                // the toggle's CheckState is then set to Checked.
                this.ApplySelection(this.m_SelectedNames);
                if (this.m_SelectedNames.Count == 0)
                {
                    this.FilterToggle.CheckState = CheckState.Checked;
                }
            }
            // Reached even when the click hit no outline, so a property change is raised on every
            // handled click.
            if (!this.m_extendedOptions)
            {
                this.RaisePropertyChanged(StringTable.GetString24());
                return;
            }
            this.RaisePropertyChanged(StringTable.GetString69());
        }

        /// <summary>
        /// Returns the outlines that are visible and coloured 202.0, the value ApplySelection gives
        /// listed names. The list is empty if the view, its document or its outline collection is
        /// missing.
        /// </summary>
        private List<Outline> GetHighlightedOutlines()
        {
            var Outlines = new List<Outline>();
            if (this.OutlineView != null)
            {
                ICollection<Outline> collection = this.OutlineView?.GetDocument()?.GetOutlines();
                if (collection != null && collection.Count > 0)
                {
                    foreach (Outline outline in collection)
                    {
                        if (outline != null && outline.Visible && outline.Color.Value == 202.0)
                        {
                            Outlines.Add(outline);
                        }
                    }
                }
            }
            return Outlines;
        }

        /// <summary>
        /// Maps marked outlines back to names with the same grouping as the mouse handler but
        /// without the IsOutlinesOnly check, and overwrites m_SelectedNames with the result. Each
        /// marked outline matching a group adds that group's whole set again, so two marked
        /// outlines from one group give duplicate names.
        /// </summary>
        private List<string> CollectSelectedNames()
        {
            var Outlines = new List<string>();
            foreach (Outline outline in this.GetHighlightedOutlines())
            {
                if (outline.Name.Contains(StringTable.GetString61()))
                {
                    Outlines.Add(StringTable.GetString57());
                    Outlines.Add(StringTable.GetString58());
                    Outlines.Add(StringTable.GetString59());
                }
                else if (outline.Name.Contains(StringTable.GetString62()))
                {
                    Outlines.Add(StringTable.GetString63());
                    Outlines.Add(StringTable.GetString64());
                    Outlines.Add(StringTable.GetString65());
                }
                else if (outline.Name.Contains(StringTable.GetString66()))
                {
                    Outlines.Add(StringTable.GetString67());
                    Outlines.Add(StringTable.GetString68());
                }
                else
                {
                    Outlines.Add(outline.Name);
                }
            }
            this.m_SelectedNames = Outlines;
            return Outlines;
        }

        /// <summary>
        /// Resets every outline to 0.0, then sets 202.0 where the name exactly equals a list entry,
        /// unlike the Contains tests used for grouping. Returns without changes while the view is
        /// null, as during construction, or when it has no outlines.
        /// </summary>
        private void ApplySelection(List<string> selectControlElements)
        {
            try
            {
                if (this.OutlineView == null)
                {
                    return;
                }
                ICollection<Outline> collection = this.OutlineView.GetDocument().GetOutlines();
                if (collection == null || collection.Count <= 0)
                {
                    return;
                }
                // All colour changes happen between BeginChanges and ApplyChanges/EndChanges, and
                // a redraw follows. Any exception from these steps is caught here and the method
                // returns.
                this.OutlineView.GetDocument().BeginChanges(CommandLabels.bI());
                foreach (Outline outline in collection)
                {
                    outline.Color = new Parameter(0.0);
                    foreach (string str in selectControlElements)
                    {
                        if (str == outline.Name)
                        {
                            outline.Color = new Parameter(202.0);
                        }
                    }
                }
                this.OutlineView.GetDocument().ApplyChanges();
                this.OutlineView.GetDocument().EndChanges();
                this.OutlineView.Redraw();
            }
            catch (Exception)
            {
            }
        }
    }
}
