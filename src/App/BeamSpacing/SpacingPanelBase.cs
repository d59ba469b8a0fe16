/*
 * Builds the beam-spacing sidebar: a top frame with a distance-type selector, and a lower frame
 * whose ribbon of three modes swaps in one of three dimension panels. User edits take two steps.
 * ValueChanged copies the typed number into a private buffer Parameter, and LostFocus commits the
 * buffer to the matching SpacingModel setting and rebinds that section. Model PropertyChanged
 * events also notify and rebind. isUpdatingFromMemory therefore blocks nested commits, and
 * userInterfaceType marks the field being committed so the rebind skips it. Derived panels extend
 * Refresh, which rebinds the sections from the model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui.Controls.DistributionSpacingControl;
using Measurement;
using Resources;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Units;
using E;
using static E.SpacingModel;
using DistributionType = E.SpacingModel.DistributionType;
using UnitValue = App.Controls.NumericInputWrapper;
using ParameterItem = App.Commands.ControlBase;
using NamedParameter = App.Controls.TextLabelControl;

namespace App.BeamSpacing
{
    public abstract class SpacingPanelBase
    {
        /// <summary>
        /// Maps each mode to the panel grid shown under the ribbon. It holds only the three keys
        /// added in CreateDistributionControls, so the mode handler's indexer throws
        /// KeyNotFoundException for any other binding.
        /// </summary>
        private readonly Dictionary<ParameterBinding, GridControl> callFromPropertyWindow = new Dictionary<ParameterBinding, GridControl>();

        /// <summary>
        /// The order of these items is the order of the mode ribbon.
        /// </summary>
        private List<RibbonItemInfo> distributionsTypesConfig;

        /// <summary>
        /// Buffers for typed values, all starting at 0. Each holds the latest number read by a
        /// ValueChanged handler until the matching LostFocus handler commits it to the model.
        /// </summary>
        private Parameter firstSectionDistanceParameter = new Parameter(0);

        private Parameter firstSectionBeamsAxesDistanceParameter = new Parameter(0);

        private Parameter secondTypeDistanceParameter = new Parameter(0);

        private Parameter secondTypeBeamsAxesDistanceParameter = new Parameter(0);

        private Parameter distributionTypeParameter = new Parameter(0);

        /// <summary>
        /// True while a LostFocus handler is committing. Any focus-lost handler fired meanwhile
        /// returns at once, so one commit cannot start inside another.
        /// </summary>
        private bool isUpdatingFromMemory;

        /// <summary>
        /// Compared with resource strings in the Update*Section methods; a match skips binding that
        /// one control. Each commit sets it before writing the model and resets it to
        /// ResourceString000 afterwards.
        /// </summary>
        private string userInterfaceType;

        /// <summary>
        /// Created in this constructor, before any derived constructor body runs, so subclasses can
        /// append controls to it.
        /// </summary>
        protected FrameControl mainFrame;

        protected FrameControl secondaryFrame;

        public SpacingPanelBase(SpacingModel distributionConfig)
        {
            Model = distributionConfig;

            distributionsTypesConfig = new List<RibbonItemInfo>
            {
                new RibbonItemInfo(ParameterBinding.RandomWithGap, UiResources.ResourceImage061(), UiResources.ResourceText063()),
                new RibbonItemInfo(ParameterBinding.Route, UiResources.ResourceImage059(), UiResources.ResourceText060()),
                new RibbonItemInfo(ParameterBinding.SameBetween, UiResources.ResourceImage058(), UiResources.ResourceText057()),
            };

            // Must run before the NativeControl below, which wraps DistanceSelector created here.
            InitializeDistributionStaticControls();

            // Wraps the WPF distance-type selector so it can sit in the dialog frame; the fresh
            // GUID gives the wrapper a unique name.
            var distanceTypeNativeControl = new NativeControl(Guid.NewGuid().ToString(), new WPFWindow(DistanceSelector));
            mainFrame = DialogFrames.CreateFrameWithControls(UiResources.ResourceText086(), new BaseControl[] { TitleText, distanceTypeNativeControl });

            // Must run before ModeSelector.Grid is used and before the combo handler is attached,
            // because ModeSelector and AxisSection are created there.
            CreateDistributionControls();

            var distanceVariablesContainerGrid = DialogFrames.CreateFrameWithControls(UiResources.ResourceText064(), new BaseControl[] { ModeSelector.Grid });

            AxisSection.unitCombo.Model.AddSelectionChangedHandler(OnDistributionComboBoxChange);

            Grid = new GridControl();
            // Two cells: mainFrame goes in (0,0) and the mode frame in (1,0).
            Grid.SetDimensions(2, 1);

            Grid.SetControl(0, 0, mainFrame);
            Grid.SetControl(1, 0, distanceVariablesContainerGrid);
        }

        /// <summary>
        /// Raised after the model has switched mode, with the chosen ParameterBinding wrapped in a
        /// BindingHolder.
        /// </summary>
        public event EventHandler<BindingHolder> ModeChanged;

        public DistanceType SelectedType { get; protected set; }

        public PairDimensionPanel ValueSection { get; private set; }

        public ComboDimensionPanel AxisSection { get; private set; }

        public DimensionPanel RadialSection { get; private set; }

        public GridControl Grid { get; private set; }

        public StaticTextControl TitleText { get; set; }

        public DistanceTypeControl DistanceSelector { get; set; }

        public SpacingModel Model { get; private set; }

        public ToggleGroup<ParameterBinding> ModeSelector { get; private set; }

        /// <summary>
        /// Shows only the selectors the chosen distribution uses: SameBetween shows ThirdSelector
        /// only, Route shows both, and RandomWithGap shows SecondSelector only.
        /// </summary>
        private void OnDistributionComboBoxChange(object sender, EventArgs e)
        {
            var comboValue = AxisSection.unitCombo?.Model?.SelectedItem?.Value;
            // With no selection, or a combo without a model, nothing changes.
            if (comboValue == null) return;

            var comboBoxValue = (DistributionType)comboValue;

            switch (comboBoxValue)
            {
                case DistributionType.SameBetween:

                    AxisSection.SecondSelector.Hide();
                    AxisSection.ThirdSelector.Show();

                    break;
                case DistributionType.Route:

                    AxisSection.SecondSelector.Show();
                    AxisSection.ThirdSelector.Show();

                    break;
                case DistributionType.RandomWithGap:

                    AxisSection.ThirdSelector.Hide();
                    AxisSection.SecondSelector.Show();

                    break;
                default:
                    // Thrown before the model is touched, so an unknown value leaves the settings
                    // as they were.
                    throw new ArgumentOutOfRangeException();
            }

            Model.AxisSettings.Distribution = comboBoxValue;

            Model.NotifyDistributionConfigChanged();
        }

        private void CreateDistributionControls()
        {
            ModeSelector = new ToggleGroup<ParameterBinding>(false, null, null);
            ModeSelector.AddItems(distributionsTypesConfig);
            ModeSelector.AddSelectionHandler(SideBarDataHolderOnDistanceTypeVariableChanged);

            ValueSection = new PairDimensionPanel();
            ValueSection.valueBox.ValueChanged += OnFirstSectionDistanceValueChange;
            ValueSection.valueBox.LostFocus += OnFirstSectionDistanceFocusLost;
            // Each panel is registered under its mode here; the ribbon handler later looks it up
            // to show it.
            callFromPropertyWindow.Add(ParameterBinding.RandomWithGap, ValueSection.Grid);

            AxisSection = new ComboDimensionPanel();
            AxisSection.valueBox.ValueChanged += OnAxesBeamsDistanceValueChange;
            AxisSection.valueBox.LostFocus += OnAxesBeamsDistanceFocusLost;
            AxisSection.FirstValue.AddValueChangedHandler(OnSecondTypeDistanceValueChange);
            AxisSection.FirstValue.AddLostFocusHandler(OnSecondTypeDistanceFocusLost);
            AxisSection.ThirdValue.AddValueChangedHandler(OnSecondTypeAxesBeamsDistanceValueChange);
            AxisSection.ThirdValue.AddLostFocusHandler(OnSecondTypeAxesBeamsDistanceFocusLost);
            callFromPropertyWindow.Add(ParameterBinding.Route, AxisSection.Grid);

            RadialSection = new DimensionPanel();
            RadialSection.valueBox.ValueChanged += OnDistributionTypeValueChanged;
            RadialSection.valueBox.LostFocus += OnDistributionCountFocusLost;
            callFromPropertyWindow.Add(ParameterBinding.SameBetween, RadialSection.Grid);

            // These subscriptions make every model change rebind a section. That is why the commit
            // handlers need the guard flag and the marker.
            Model.RadialSettings.PropertyChanged += OnRadialSettingsChanged;
            Model.AxisSettings.PropertyChanged += OnAxisSettingsChanged;
            Model.ValueSettings.PropertyChanged += OnValueSettingsChanged;
        }

        /// <summary>
        /// Reads the distance type from the model, then binds the three sections to the model's
        /// current settings.
        /// </summary>
        private void Create()
        {
            SelectedType = Model.GetDistanceType();
            UpdateValueSection();
            UpdateAxisSection();
            UpdateRadialSection();
        }

        private void UpdateRadialSection()
        {
            // While the count is being committed the marker matches here, so the count box is not
            // rebound mid-commit.
            if (userInterfaceType != global::Resources.BeamPanels.StringTable.ResourceString060())
            {
                // The explicit cast turns the model value into a Parameter the input can bind to.
                RadialSection.valueBox.BindParameter((Parameter)Model.RadialSettings.Count);
            }

            if (userInterfaceType != global::Resources.BeamPanels.StringTable.ResourceString061())
            {
                RadialSection.SelectedUnit.BindParameter((Parameter)Model.RadialSettings.Step);
            }
        }

        private void UpdateAxisSection()
        {
            if (userInterfaceType != global::Resources.BeamPanels.StringTable.ResourceString061())
            {
                AxisSection.valueBox.BindParameter((Parameter)Model.AxisSettings.Distance);
            }

            if (userInterfaceType != global::Resources.BeamPanels.StringTable.ResourceString062())
            {
                AxisSection.SecondValue.BindParameter((Parameter)Model.AxisSettings.SecondOffset);
            }

            if (userInterfaceType != global::Resources.BeamPanels.StringTable.ResourceString063())
            {
                AxisSection.FirstValue.BindParameter((Parameter)Model.AxisSettings.FirstOffset);
            }

            if (userInterfaceType != global::Resources.BeamPanels.StringTable.ResourceString064())
            {
                AxisSection.ThirdValue.BindParameter((Parameter)Model.AxisSettings.ThirdOffset);
            }
        }

        /// <summary>
        /// Same skip rule as the other sections, applied to the value panel's three inputs.
        /// </summary>
        private void UpdateValueSection()
        {
            if (userInterfaceType != global::Resources.BeamPanels.StringTable.ResourceString065())
            {
                ValueSection.valueBox.BindParameter((Parameter)Model.ValueSettings.Distance);
            }

            if (userInterfaceType != global::Resources.BeamPanels.StringTable.ResourceString062())
            {
                ValueSection.FirstValue.BindParameter((Parameter)Model.ValueSettings.FirstOffset);
            }

            if (userInterfaceType != global::Resources.BeamPanels.StringTable.ResourceString061())
            {
                ValueSection.SecondValue.BindParameter((Parameter)Model.ValueSettings.SecondOffset);
            }
        }

        /// <summary>
        /// Runs whenever a value setting changes, including during a commit, when the marker still
        /// makes the rebind skip the edited control.
        /// </summary>
        private void OnValueSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            Model.NotifyDistributionConfigChanged();
            UpdateValueSection();
        }

        private void OnAxisSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            Model.NotifyDistributionConfigChanged();
            UpdateAxisSection();
        }

        private void OnRadialSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            Model.NotifyDistributionConfigChanged();
            UpdateRadialSection();
        }

        /// <summary>
        /// Only fills the buffer; the model changes when focus leaves the box.
        /// </summary>
        private void OnAxesBeamsDistanceValueChange(object sender, ValueChangedEventArgs e)
        {
            if (sender is NumericInputControl senderControl)
            {
                App.Controls.ParameterExtensions.ReadFromControl(firstSectionBeamsAxesDistanceParameter, senderControl);
            }
        }

        /// <summary>
        /// Example: the user types 600 in the axis distance box. ValueChanged stores 600 in the
        /// buffer, and here AxisSettings.Distance becomes 600. The axis section is then rebound,
        /// skipping the distance box itself because its check compares against the marker set here.
        /// </summary>
        private void OnAxesBeamsDistanceFocusLost(object sender, BaseEventArgs e)
        {
            if (isUpdatingFromMemory) return;

            // The flag is raised before the model write, because that write may fire
            // OnAxisSettingsChanged, which rebinds and may move focus.
            isUpdatingFromMemory = true;
            userInterfaceType = global::Resources.BeamPanels.StringTable.ResourceString061();

            Model.AxisSettings.Distance = firstSectionBeamsAxesDistanceParameter.Value;
            UpdateAxisSection();

            userInterfaceType = global::Resources.BeamPanels.StringTable.ResourceString000();
            isUpdatingFromMemory = false;
        }

        private void OnFirstSectionDistanceValueChange(object sender, ValueChangedEventArgs e)
        {
            if (sender is NumericInputControl senderControl)
            {
                App.Controls.ParameterExtensions.ReadFromControl(firstSectionDistanceParameter, senderControl);
            }
        }

        /// <summary>
        /// Commits the value panel's distance; the marker set here makes UpdateValueSection skip
        /// the distance box.
        /// </summary>
        private void OnFirstSectionDistanceFocusLost(object sender, BaseEventArgs e)
        {
            if (isUpdatingFromMemory) return;

            isUpdatingFromMemory = true;
            userInterfaceType = global::Resources.BeamPanels.StringTable.ResourceString065();

            Model.ValueSettings.Distance = firstSectionDistanceParameter.Value;
            UpdateValueSection();

            userInterfaceType = global::Resources.BeamPanels.StringTable.ResourceString000();
            isUpdatingFromMemory = false;
        }

        private void OnSecondTypeDistanceValueChange(object sender, ValueChangedEventArgs e)
        {
            // The second-type inputs are wrapped controls, so the inner numeric control is the one
            // read.
            if (sender is UnitValue senderControl)
            {
                App.Controls.ParameterExtensions.ReadFromControl(secondTypeDistanceParameter, senderControl.GetNumericControl());
            }
        }

        /// <summary>
        /// Commits to AxisSettings.FirstOffset. The marker set here is the one UpdateAxisSection
        /// compares before binding FirstValue.
        /// </summary>
        private void OnSecondTypeDistanceFocusLost(object sender, EventArgs e)
        {
            if (isUpdatingFromMemory) return;

            isUpdatingFromMemory = true;
            userInterfaceType = global::Resources.BeamPanels.StringTable.ResourceString063();

            Model.AxisSettings.FirstOffset = secondTypeDistanceParameter.Value;
            UpdateAxisSection();

            userInterfaceType = global::Resources.BeamPanels.StringTable.ResourceString000();
            isUpdatingFromMemory = false;
        }

        private void OnSecondTypeAxesBeamsDistanceValueChange(object sender, ValueChangedEventArgs e)
        {
            if (sender is UnitValue senderControl)
            {
                App.Controls.ParameterExtensions.ReadFromControl(secondTypeBeamsAxesDistanceParameter, senderControl.GetNumericControl());
            }
        }

        private void OnSecondTypeAxesBeamsDistanceFocusLost(object sender, EventArgs e)
        {
            if (isUpdatingFromMemory) return;

            isUpdatingFromMemory = true;
            userInterfaceType = global::Resources.BeamPanels.StringTable.ResourceString064();

            Model.AxisSettings.ThirdOffset = secondTypeBeamsAxesDistanceParameter.Value;
            UpdateAxisSection();

            userInterfaceType = global::Resources.BeamPanels.StringTable.ResourceString000();
            isUpdatingFromMemory = false;
        }

        /// <summary>
        /// Despite its name, this buffer holds the radial count typed in RadialSection.
        /// </summary>
        private void OnDistributionTypeValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (sender is NumericInputControl senderControl)
            {
                App.Controls.ParameterExtensions.ReadFromControl(distributionTypeParameter, senderControl);
            }
        }

        private void OnDistributionCountFocusLost(object sender, BaseEventArgs e)
        {
            if (isUpdatingFromMemory) return;

            isUpdatingFromMemory = true;
            userInterfaceType = global::Resources.BeamPanels.StringTable.ResourceString060();

            // The cast to int drops any fraction, so a typed 4.7 sets a count of 4.
            Model.RadialSettings.Count = (int)distributionTypeParameter.Value;
            UpdateRadialSection();

            userInterfaceType = global::Resources.BeamPanels.StringTable.ResourceString000();
            isUpdatingFromMemory = false;
        }

        private void SideBarDataHolderOnDistanceTypeVariableChanged(object sender, object e)
        {
            // Ignores payloads that are not a ParameterBinding.
            if (!(e is ParameterBinding)) return;


            var distanceType = (ParameterBinding)e;
            // Swaps in the mode's panel before the model switches; ModeChanged listeners are
            // notified last.
            ModeSelector.SetExtraControl(callFromPropertyWindow[distanceType]);

            Model.SwitchDistanceType(distanceType);

            ModeChanged?.Invoke(sender, new BindingHolder(distanceType));
        }

        private void InitializeDistributionStaticControls()
        {
            TitleText = new StaticTextControl
            {
                Text = UiResources.ResourceText078()
            };

            DistanceSelector = new DistanceTypeControl();
            // Distance-type clicks reach the model only through this handler.
            DistanceSelector.SelectionChanged += DistanceTypeControlSelectedValueChanged;
        }

        /// <summary>
        /// Lets subclasses raise DistanceTypeInternalChanged as well.
        /// </summary>
        protected void RaiseSelectionChanged(object sender, DistanceType e)
        {
            DistanceTypeInternalChanged?.Invoke(sender, e);
        }

        public event EventHandler<DistanceType> DistanceTypeInternalChanged;


        /// <summary>
        /// Returns a new array of two localized names on each call.
        /// </summary>
        public static string[] GetModeNames() => new[] { UiResources.ResourceText104(), UiResources.ResourceText168() };

        /// <summary>
        /// Builds a caption label and a unit-aware numeric input starting at 0, and removes the
        /// group's spacing. The input is handed back through parameterControl so the caller can
        /// attach handlers.
        /// </summary>
        public static ParameterGroup CreateParameterGroup(string caption, Unit unitType, object valueToShow, out UnitValue parameterControl)
        {
            var axesBeamsDistanceLegend = new NamedParameter(caption);
            parameterControl = new UnitValue((Parameter)0, unitType, valueToShow);

            var grp = new ParameterGroup(new ParameterItem[] { axesBeamsDistanceLegend, parameterControl });
            grp.RemoveSpacing();
            return grp;
        }

        /// <summary>
        /// Selects the mode's ribbon item. Reactions to a selection come from the handler
        /// registered in CreateDistributionControls.
        /// </summary>
        public void SelectMode(ParameterBinding distributionType)
        {
            ModeSelector.SelectItem(distributionType);
        }

        /// <summary>
        /// Derived panels override this, call it first, then sync their own controls.
        /// </summary>
        public virtual void Refresh()
        {
            Create();
        }

        /// <summary>
        /// Order matters: DistanceTypeInternalChanged subscribers run before the model receives the
        /// new type, and the config-change notice goes out last.
        /// </summary>
        private void DistanceTypeControlSelectedValueChanged(object sender, DistanceType e)
        {
            SelectedType = e;
            RaiseSelectionChanged(sender, e);
            Model.SetDistanceType(e);
            Model.NotifyDistributionConfigChanged();
        }
    }
}
