/*
 * Mirrors a ProfileParameters model in dialog controls and writes the user's edits back into it.
 * Three frames each pair a checkbox with an AlignmentSelector. The options frame also holds choice
 * cells for rows, sides, standard and pitch, and the preview frame binds seven parameter rows.
 * Control handlers push values into Profile, while Profile events and Refresh push model state
 * back into the controls. The shared _isSync flag is raised around each model-to-control update,
 * so the control events that update fires return early instead of writing the same values back
 * into the model.
 */
namespace RodConnectionCommands
{
    using System;
    using System.Globalization;
    using System.Linq;
    using A;
    using BindingEntry = A.Connections.BindingEntry;
    using ParameterBinder = A.Connections.ParameterBinder;
    using a;
    using App.Strings;
    using H;
    using h;
    using ParameterDialogs;
    using Q;
    using RodConnections;
    using TFlex.Dialogs;
    using Parameter = TFlex.Model.Parameter;

    /// <summary>
    /// Page with the modeling options of a rod connection.
    /// </summary>
    public class ModelingOptionsPage : DialogPageBase
    {
        /// <summary>
        /// Set while the controls are being synchronized with the model.
        /// </summary>
        private bool _isSync;

        /// <summary>
        /// Filled through ref by AddParameter in CreatePreviewControl and null until then.
        /// UpdateParameterValues rebinds each one to a member of Profile.Parameters, and that
        /// method shows the actual pairing.
        /// </summary>
        private ParameterBinding2 _minimumWidthBinding;
        private ParameterBinding2 _maximumWidthBinding;
        private ParameterBinding2 _minimumHeightBinding;
        private ParameterBinding2 _maximumHeightBinding;
        private ParameterBinding2 _minimumDepthBinding;
        private ParameterBinding2 _maximumDepthBinding;
        private ParameterBinding2 _minimumScaleBinding;

        /// <summary>
        /// Filled through ref by AddChoice in CreateOptionsFrame. Their selections are parsed as
        /// integers into Profile.Parameters.Rows and Sides.
        /// </summary>
        private ChoiceCell<string> _rowsChoice;
        private ChoiceCell<string> _sidesChoice;

        /// <summary>
        /// Created in CreateSelectionFrame, CreateOptionsFrame and CreateToggleFrame. Each one
        /// writes a state property on Profile, and its visibility follows one of the three
        /// checkboxes.
        /// </summary>
        private AlignmentSelector _primarySelector;
        private AlignmentSelector _secondarySelector;
        private AlignmentSelector _tertiarySelector;

        /// <summary>
        /// Subscribes to the model's events so that changes made elsewhere reach the controls. A
        /// caption change re-evaluates parameter availability and rebinds the values.
        /// </summary>
        public ModelingOptionsPage(
            ParameterBinder binder,
            ProfileParameters profile)
            : base(binder, profile, UiStrings.StringResource23)
        {
            Profile.IsEnabledChanged += OnIsEnabledChanged;
            Profile.IsExpandedChanged += OnIsExpandedChanged;
            Profile.IsVisibleChanged += OnIsVisibleChanged;
            Profile.CaptionChanged += OnProfileChanged;
        }

        /// <summary>
        /// Declared with new, so it hides a base member of the same name. Like the parameters
        /// below, it is a placeholder passed to AddParameter as the initial value of a preview row.
        /// The two scale placeholders start at 1 and the rest start at 0.
        /// </summary>
        public new Parameter BuildLayout { get; private set; } = new Parameter(0d);

        public Parameter MaximumWidth { get; private set; } = new Parameter(0d);

        public new Parameter CreateRangeSettings { get; private set; } = new Parameter(0d);

        public Parameter MaximumHeight { get; private set; } = new Parameter(0d);

        public Parameter MinimumDepth { get; private set; } = new Parameter(0d);

        public Parameter MaximumDepth { get; private set; } = new Parameter(0d);

        public Parameter MinimumScale { get; private set; } = new Parameter(0d);

        public Parameter MaximumScale { get; private set; } = new Parameter(1d);

        public Parameter DefaultScale { get; private set; } = new Parameter(1d);

        /// <summary>
        /// The base field model is cast on every access. The result is null if the model is not a
        /// ProfileParameters.
        /// </summary>
        private ProfileParameters Profile => model as ProfileParameters;

        private void OnProfileChanged(object sender, EventArgs e)
        {
            // Ignores caption changes that arrive while the page is itself writing to the
            // controls.
            if (_isSync)
            {
                return;
            }

            UpdateParameterAvailability();
            UpdateParameterValues();
        }

        /// <summary>
        /// The selectors are null-checked because they only exist once the frame-creation methods
        /// have run.
        /// </summary>
        protected override void SubscribeEvents()
        {
            mainToggle.CheckedChanged += OnMainToggleChecked;
            firstOption.CheckedChanged += OnFirstOptionChecked;
            thirdOption.CheckedChanged += OnThirdOptionChecked;
            secondInput.SelectionChanged += OnSecondInputChanged;
            firstInput.SelectionChanged += OnTextInputChanged;

            if (_primarySelector != null)
            {
                _primarySelector.SelectionChanged += OnPrimaryStateSelected;
            }

            if (_secondarySelector != null)
            {
                _secondarySelector.SelectionChanged += OnSecondaryStateSelected;
            }

            if (_tertiarySelector != null)
            {
                _tertiarySelector.SelectionChanged += OnTertiaryStateSelected;
            }
        }

        protected override void OnMainToggleChecked(object sender, CheckedChangedEventArgs e)
        {
            if (_isSync)
            {
                return;
            }

            // Only a fully checked state counts as true. Any other CheckState turns the model flag
            // off.
            var isChecked = e.Arg == CheckState.Checked;
            Profile.IsEnabled(isChecked);
        }

        protected override void OnFirstOptionChecked(object sender, CheckedChangedEventArgs e)
        {
            if (_isSync)
            {
                return;
            }

            var isChecked = e.Arg == CheckState.Checked;
            Profile.IsExpanded(isChecked);
        }

        protected override void OnThirdOptionChecked(object sender, CheckedChangedEventArgs e)
        {
            if (_isSync)
            {
                return;
            }

            var isChecked = e.Arg == CheckState.Checked;
            Profile.IsSelectable(isChecked);
        }

        /// <summary>
        /// Works in the model-to-control direction. Raising _isSync keeps mainToggle's
        /// CheckedChanged from calling Profile.IsEnabled again. The enabled flag also gates the
        /// next level down: it shows the primary selector and enables firstOption. This method
        /// dereferences _primarySelector, so the selection frame must already exist.
        /// </summary>
        private void OnIsEnabledChanged(object sender, bool isEnabled)
        {
            if (_isSync)
            {
                return;
            }

            _isSync = true;
            mainToggle.IsChecked = isEnabled;
            _primarySelector.GetControl().IsVisible = isEnabled;
            firstOption.IsEnabled = isEnabled;
            _isSync = false;
        }

        /// <summary>
        /// Same pattern one level down. Expanded shows the secondary selector and enables
        /// thirdOption, which gives the chain enabled, then expanded, then visible.
        /// </summary>
        private void OnIsExpandedChanged(object sender, bool isExpanded)
        {
            if (_isSync)
            {
                return;
            }

            _isSync = true;
            firstOption.IsChecked = isExpanded;
            _secondarySelector.GetControl().IsVisible = isExpanded;
            thirdOption.IsEnabled = isExpanded;
            _isSync = false;
        }

        /// <summary>
        /// Last level of the chain. It only toggles the tertiary selector's visibility and enables
        /// nothing further.
        /// </summary>
        private void OnIsVisibleChanged(object sender, bool isVisible)
        {
            if (_isSync)
            {
                return;
            }

            _isSync = true;
            thirdOption.IsChecked = isVisible;
            _tertiarySelector.GetControl().IsVisible = isVisible;
            _isSync = false;
        }

        protected override void OnTextInputChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (_isSync)
            {
                return;
            }

            // The item's Tag carries the standard name. Items with no tag, or a tag that is not a
            // string, leave the model unchanged.
            var standard = e.SelectedItem?.Tag as string;
            if (standard != null)
            {
                Profile.Parameters.Standard = standard;
            }
        }

        protected override void OnSecondInputChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (_isSync)
            {
                return;
            }

            // The pitch is parsed with a culture taken from the string table. UpdateSelectors
            // formats the value with the same culture, so the tag text and the selected value
            // compare equal. If parsing fails, Pitch keeps its old value.
            var tag = e.SelectedItem?.Tag as string;
            if (tag != null
                && double.TryParse(tag, NumberStyles.Float, new CultureInfo(StringTable.GetString306()), out var pitch))
            {
                Profile.Parameters.Pitch = pitch;
            }
        }

        /// <summary>
        /// Left empty. Selector changes are handled by the per-selector handlers that
        /// SubscribeEvents attaches.
        /// </summary>
        protected override void OnSelectorChanged(object sender, SelectControlItemChangedEventArgs e)
        {
        }

        protected override FrameControl CreateSelectionFrame()
        {
            // Gets a fresh GUID string as its identifier each time the frame is built.
            mainToggle = new ToggleControl(Guid.NewGuid().ToString(), UiStrings.StringResource23, ToggleControlType.CheckBox);
            mainToggle.HorizontalAlignment = HorizontalAlignment.Right;
            _primarySelector = new AlignmentSelector(HorizontalAlignment.Stretch);
            var layout = new GridControl { RowCount = 1, ColumnCount = 2 };
            // A 20/80 column split puts the checkbox on the left and lets the selector stretch
            // across the rest.
            layout.WidthRatios[0] = 0.2;
            layout.WidthRatios[1] = 0.8;
            layout.SetControl(0, 0, mainToggle);
            layout.SetControl(0, 1, _primarySelector.GetControl());
            return FrameFactory.Create(UiStrings.StringResource23, new BaseControl[] { layout });
        }

        protected override FrameControl CreateOptionsFrame()
        {
            firstOption = new ToggleControl
            {
                Text = UiStrings.StringResource09,
                Type = ToggleControlType.CheckBox,
            };
            firstOption.HorizontalAlignment = HorizontalAlignment.Right;
            _secondarySelector = new AlignmentSelector(HorizontalAlignment.Stretch);

            // Each label maps to itself, so the displayed text and the item tag are the same
            // string. OnRowsChanged and OnSidesChanged later parse that tag.
            var rowLabels = BoltConverter.EnumerateFastenerLabels().ToDictionary(x => x, x => x);
            var sideLabels = BoltConverter.EnumerateMinimalLabels().ToDictionary(x => x, x => x);

            // Calls base.CreateRangeSettings() explicitly because this class's CreateRangeSettings
            // property hides the base member.
            rangeEditor = new ControlBuilder(new BuildContext(), base.CreateRangeSettings(), 4, ParameterBinder.GetStyle());
            // AddChoice assigns _rowsChoice, _sidesChoice, firstInput and secondInput through ref.
            // That is why the subscriptions below come after this call.
            rangeEditor.AddEntries(new BindingEntry[]
            {
                context.AddChoice(null, StringTable.GetString580(), rowLabels, 0, new BoxedValue(StringTable.GetString114()), ref _rowsChoice),
                context.AddChoice(null, StringTable.GetString581(), sideLabels, 0, new BoxedValue(StringTable.GetString582()), ref _sidesChoice),
                context.AddChoice(null, UiStrings.StringResource40, model.Aliases(), 0, Guid.NewGuid(), ref firstInput),
                context.AddChoice(null, UiStrings.StringResource43, model.Keywords(), 0, Guid.NewGuid(), ref secondInput),
            });

            if (_rowsChoice != null)
            {
                _rowsChoice.SelectionChanged += OnRowsChanged;
            }

            if (_sidesChoice != null)
            {
                _sidesChoice.SelectionChanged += OnSidesChanged;
            }

            // The second row holds the range editor and spans both columns, below the checkbox and
            // selector.
            var layout = new GridControl { RowCount = 2, ColumnCount = 2 };
            layout.WidthRatios[0] = 0.2;
            layout.WidthRatios[1] = 0.8;
            layout.SetControl(0, 0, firstOption);
            layout.SetControl(0, 1, _secondarySelector.GetControl());
            layout.SetControl(1, 0, rangeEditor.GetControl());
            layout.SetColumnSpan(1, 0, 2);
            return FrameFactory.Create(UiStrings.StringResource09, new BaseControl[] { layout });
        }

        protected override BaseControl CreatePreviewControl()
        {
            var buildContext = new BuildContext();
            // Builds seven rows. Each AddParameter call starts its row from a page placeholder
            // parameter and stores the created binding in the matching field through ref.
            detailEditor = new ControlBuilder(buildContext, ParameterBinder.GetLayout(), 7, ParameterBinder.GetStyle());
            detailEditor.AddEntries(new BindingEntry[]
            {
                context.AddParameter(StringTable.GetString69(), string.Empty, BuildLayout, new BoxedValue(StringTable.GetString69()), ref _minimumWidthBinding),
                context.AddParameter(StringTable.GetString70(), string.Empty, MaximumWidth, new BoxedValue(StringTable.GetString70()), ref _maximumWidthBinding),
                context.AddParameter(StringTable.GetString71(), string.Empty, CreateRangeSettings, new BoxedValue(StringTable.GetString71()), ref _minimumHeightBinding),
                context.AddParameter(StringTable.GetString72(), string.Empty, MaximumHeight, new BoxedValue(StringTable.GetString72()), ref _maximumHeightBinding),
                context.AddParameter(StringTable.GetString583(), string.Empty, MinimumDepth, new BoxedValue(StringTable.GetString583()), ref _minimumDepthBinding),
                context.AddParameter(StringTable.GetString110(), string.Empty, MaximumDepth, new BoxedValue(StringTable.GetString110()), ref _maximumDepthBinding),
                context.AddParameter(StringTable.GetString67(), string.Empty, MinimumScale, new BoxedValue(StringTable.GetString67()), ref _minimumScaleBinding),
            });
            return FrameFactory.Create(UiStrings.StringResource22, new BaseControl[] { detailEditor.GetControl() });
        }

        protected override FrameControl CreateToggleFrame()
        {
            thirdOption = new ToggleControl
            {
                Text = UiStrings.StringResource72,
                Type = ToggleControlType.CheckBox,
            };
            thirdOption.HorizontalAlignment = HorizontalAlignment.Right;
            _tertiarySelector = new AlignmentSelector(HorizontalAlignment.Stretch);
            var layout = new GridControl { RowCount = 1, ColumnCount = 2 };
            layout.WidthRatios[0] = 0.2;
            layout.WidthRatios[1] = 0.8;
            layout.SetControl(0, 0, thirdOption);
            layout.SetControl(0, 1, _tertiarySelector.GetControl());
            return FrameFactory.Create(UiStrings.StringResource72, new BaseControl[] { layout });
        }

        /// <summary>
        /// Parses the selected tag as an integer. A null tag or a failed parse leaves Rows
        /// unchanged.
        /// </summary>
        private void OnRowsChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (_isSync)
            {
                return;
            }

            var tag = e.SelectedItem?.Tag as string;
            if (tag != null
                && int.TryParse(tag, NumberStyles.Float, new CultureInfo(StringTable.GetString306()), out var rows))
            {
                Profile.Parameters.Rows = rows;
            }
        }

        /// <summary>
        /// Same parsing as OnRowsChanged, applied to Profile.Parameters.Sides.
        /// </summary>
        private void OnSidesChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (_isSync)
            {
                return;
            }

            var tag = e.SelectedItem?.Tag as string;
            if (tag != null
                && int.TryParse(tag, NumberStyles.Float, new CultureInfo(StringTable.GetString306()), out var sides))
            {
                Profile.Parameters.Sides = sides;
            }
        }

        /// <summary>
        /// Enables the maximum limits only where more than one row or side is used.
        /// </summary>
        private void UpdateParameterAvailability()
        {
            // Uses strict greater-than. For example, Sides = 1 disables the maximum-width row, and
            // Sides = 2 enables it. Rows controls the maximum-height row the same way.
            if (_maximumWidthBinding != null)
            {
                context.SetEnabled(_maximumWidthBinding, Profile.Parameters.Sides > 1);
            }

            if (_maximumHeightBinding != null)
            {
                context.SetEnabled(_maximumHeightBinding, Profile.Parameters.Rows > 1);
            }
        }

        /// <summary>
        /// Brings all controls of the page in line with the model.
        /// </summary>
        public void Refresh()
        {
            // Returns early if a sync is already running, so nested refreshes do nothing.
            if (_isSync)
            {
                return;
            }

            // Runs the whole sequence under _isSync: selectors first, then the base control
            // states, then the bound values, then the toggles and visibility. Control events
            // raised by any of these steps are ignored.
            _isSync = true;
            UpdateSelectors();
            SyncControlStates();
            UpdateParameterValues();
            UpdateToggles();
            _isSync = false;
        }

        /// <summary>
        /// Only delegates to the base implementation.
        /// </summary>
        protected override void SyncControlStates()
        {
            base.SyncControlStates();
        }

        /// <summary>
        /// Restores the same dependency chain the model handlers apply. firstOption depends on
        /// IsEnabled, and thirdOption depends on IsExpanded. It then finishes by re-evaluating
        /// parameter availability.
        /// </summary>
        private void UpdateToggles()
        {
            mainToggle.IsChecked = Profile.IsEnabled();
            firstOption.IsChecked = Profile.IsExpanded();
            thirdOption.IsChecked = Profile.IsSelectable();
            firstOption.IsEnabled = Profile.IsEnabled();
            thirdOption.IsEnabled = Profile.IsExpanded();
            _primarySelector.Select(Profile.Layout);
            _primarySelector.GetControl().IsVisible = Profile.IsEnabled();
            _secondarySelector.Select(Profile.Info);
            _secondarySelector.GetControl().IsVisible = Profile.IsExpanded();
            _tertiarySelector.Select(Profile.Records);
            _tertiarySelector.GetControl().IsVisible = Profile.IsSelectable();
            UpdateParameterAvailability();
        }

        /// <summary>
        /// Rebinds each preview row to the model's current parameter objects. The null-conditional
        /// calls skip any bindings that do not exist yet, before CreatePreviewControl has run.
        /// </summary>
        private void UpdateParameterValues()
        {
            var parameters = Profile.Parameters;
            _minimumWidthBinding?.Bind((Parameter)parameters.Run);
            _maximumWidthBinding?.Bind((Parameter)parameters.Drop);
            _minimumHeightBinding?.Bind((Parameter)parameters.Rise);
            _maximumHeightBinding?.Bind((Parameter)parameters.Setback);
            _minimumDepthBinding?.Bind((Parameter)parameters.ReturnLength);
            _maximumDepthBinding?.Bind((Parameter)parameters.Bend);
            _minimumScaleBinding?.Bind((Parameter)parameters.Reach);
        }

        /// <summary>
        /// Refills the standard and pitch lists from the model and then selects the current value.
        /// The rows and sides lists are built once in CreateOptionsFrame, so here they are only
        /// re-selected.
        /// </summary>
        private void UpdateSelectors()
        {
            var standardSelect = firstInput?.GetControl() as SelectControl;
            if (standardSelect != null)
            {
                standardSelect.Items.Clear();
                CollectionHelper.AddRange(standardSelect.Items, Profile.Aliases().Select(x => x.Value).ToList());
                ControlValueSetter.Select(standardSelect, Profile.Parameters.Standard);
            }

            var pitchSelect = secondInput?.GetControl() as SelectControl;
            if (pitchSelect != null)
            {
                pitchSelect.Items.Clear();
                CollectionHelper.AddRange(pitchSelect.Items, ((RodViewModelBase)Profile).Keywords().Select(x => x.Value).ToList());
                ControlValueSetter.Select(
                    pitchSelect,
                    Profile.Parameters.Pitch.ToString(new CultureInfo(StringTable.GetString306())));
            }

            var rowsSelect = _rowsChoice?.GetControl() as SelectControl;
            if (rowsSelect != null)
            {
                ControlValueSetter.Select(rowsSelect, Profile.Parameters.Rows.ToString());
            }

            var sidesSelect = _sidesChoice?.GetControl() as SelectControl;
            if (sidesSelect != null)
            {
                ControlValueSetter.Select(sidesSelect, Profile.Parameters.Sides.ToString());
            }
        }

        /// <summary>
        /// These three handlers do not check _isSync. Every SelectionChanged a selector raises is
        /// written straight to Profile.
        /// </summary>
        private void OnPrimaryStateSelected(object sender, ToolState state)
        {
            Profile.PrimaryState = state;
        }

        private void OnSecondaryStateSelected(object sender, ToolState state)
        {
            Profile.SecondaryState = state;
        }

        private void OnTertiaryStateSelected(object sender, ToolState state)
        {
            Profile.TertiaryState = state;
        }
    }
}
