/*
 * Builds a settings page for a rod connection model, with three checkbox-and-alignment rows, a
 * block of choice lists and a block of seven parameter rows, and keeps them in sync with the model
 * in both directions. The Create*Frame methods and CreatePreviewControl build the controls,
 * SubscribeEvents attaches the control handlers, and Refresh fills choices, parameters and toggles
 * from the model. Control handlers write changes to the model, while model events set the matching
 * checkboxes, selector visibility and enabled states. Most handlers return early while the
 * isUpdating flag is set, so values the page copies from the model are not written back to it.
 */
using System;
using System.Globalization;
using System.Linq;
using A;
using ParameterBinder = A.Connections.ParameterBinder;
using a;
using App.Strings;
using H;
using h;
using Q;
using RodConnectionCommands;
using RodConnections;
using TFlex.Dialogs;

namespace ParameterDialogs
{
    /// <summary>
    /// Страница настроек параметров соединения стержней
    /// </summary>
    public class ParameterSettingsPage : DialogPageBase
    {
        /// <summary>
        /// Re-entry guard shared by Refresh and the model-event handlers; while it is true, the
        /// control handlers ignore events so the page does not echo model values back.
        /// </summary>
        private bool isUpdating;
        /// <summary>
        /// Filled through ref arguments in CreatePreviewControl; FillParameters and
        /// UpdateEnabledInputs check them for null, so those methods are harmless before the rows
        /// exist.
        /// </summary>
        private ParameterBinding2 layoutBinding;
        private ParameterBinding2 upperBoundBinding;
        private ParameterBinding2 rangeBinding;
        private ParameterBinding2 stepCountBinding;
        private ParameterBinding2 minRangeBinding;
        private ParameterBinding2 maxRangeBinding;
        private ParameterBinding2 gainBinding;
        /// <summary>
        /// Set by ref arguments in CreateOptionsFrame; their ItemChanged handlers are attached
        /// there, and only when the selector came back non-null.
        /// </summary>
        private ChoiceCell<string> typeSelector;
        private ChoiceCell<string> statusSelector;
        /// <summary>
        /// Created in the three frame methods; SubscribeEvents attaches handlers only to selectors
        /// that already exist, so the frames must be built first for selection events to reach the
        /// model.
        /// </summary>
        private AlignmentSelector firstLevelSelector;
        private AlignmentSelector secondLevelSelector;
        private AlignmentSelector thirdLevelSelector;

        /// <summary>
        /// Модель соединения стержней
        /// </summary>
        private ReportModel Model => model as ReportModel;

        /// <summary>
        /// Placeholder parameters with value 0 for the rows of CreatePreviewControl; FillParameters
        /// later gives each binding a parameter from the model.
        /// </summary>
        public TFlex.Model.Parameter BuildLayout { get; private set; } = new TFlex.Model.Parameter(0d);

        public TFlex.Model.Parameter UpperBound { get; private set; } = new TFlex.Model.Parameter(0d);

        public TFlex.Model.Parameter CreateRangeSettings { get; private set; } = new TFlex.Model.Parameter(0d);

        public TFlex.Model.Parameter StepCount { get; private set; } = new TFlex.Model.Parameter(0d);

        public TFlex.Model.Parameter MinRange { get; private set; } = new TFlex.Model.Parameter(0d);

        public TFlex.Model.Parameter MaxRange { get; private set; } = new TFlex.Model.Parameter(0d);

        public TFlex.Model.Parameter Gain { get; private set; } = new TFlex.Model.Parameter(0d);

        public TFlex.Model.Parameter Exponent { get; private set; } = new TFlex.Model.Parameter(1d);

        public TFlex.Model.Parameter Weight { get; private set; } = new TFlex.Model.Parameter(1d);

        /// <summary>
        /// Конструктор по значению
        /// </summary>
        /// <param name="binder">Связыватель параметров</param>
        /// <param name="model">Модель, через которую происходит взаимодействие между представлением и данными.</param>
        public ParameterSettingsPage(ParameterBinder binder, ReportModel model) : base(binder, model, UiStrings.StringResource23)
        {
            // Model events are subscribed at construction, before any controls exist; the handlers
            // touch the toggles and selectors, so they rely on the frames being built by the time
            // the model raises them.
            Model.IsEnabledChanged += OnEnabledChanged;
            Model.IsExpandedChanged += OnExpandedChanged;
            Model.IsSelectableChanged += OnSelectableChanged;
            Model.CaptionChanged += OnCaptionChanged;
        }

        /// <summary>
        /// Обработчик события изменения модели
        /// </summary>
        private void OnCaptionChanged(object sender, EventArgs e)
        {
            if (isUpdating)
            {
                return;
            }

            // A caption change re-evaluates which parameter rows are editable from the current
            // bracket type and status.
            UpdateEnabledInputs();
        }

        /// <summary>
        /// Подписка на события контролов представления
        /// </summary>
        protected override void SubscribeEvents()
        {
            // The toggles and inputs are used without null checks, so this must run after the
            // frames that create them.
            mainToggle.CheckedChanged += OnMainToggleChecked;
            firstOption.CheckedChanged += OnFirstOptionChecked;
            thirdOption.CheckedChanged += OnThirdOptionChecked;
            secondInput.ItemChanged += OnSecondInputChanged;
            firstInput.ItemChanged += OnTextInputChanged;

            if (firstLevelSelector != null)
            {
                firstLevelSelector.SelectionChanged += OnFirstLevelSelected;
            }

            if (secondLevelSelector != null)
            {
                secondLevelSelector.SelectionChanged += OnSecondLevelSelected;
            }

            if (thirdLevelSelector != null)
            {
                thirdLevelSelector.SelectionChanged += OnThirdLevelSelected;
            }
        }

        #region Переключатели

        /// <summary>
        /// Обработчик изменения состояния первого переключателя
        /// </summary>
        protected override void OnMainToggleChecked(object sender, CheckedChangedEventArgs e)
        {
            if (isUpdating)
            {
                return;
            }

            // Checked maps to true; Unchecked or any other state maps to false.
            var parameter = e.Arg == CheckState.Checked;
            ((RodViewModelBase)Model).IsEnabled(parameter);
        }

        /// <summary>
        /// Обработчик изменения состояния второго переключателя
        /// </summary>
        protected override void OnFirstOptionChecked(object sender, CheckedChangedEventArgs e)
        {
            if (isUpdating)
            {
                return;
            }

            var parameter = e.Arg == CheckState.Checked;
            ((RodViewModelBase)Model).IsExpanded(parameter);
        }

        /// <summary>
        /// Обработчик изменения состояния третьего переключателя
        /// </summary>
        protected override void OnThirdOptionChecked(object sender, CheckedChangedEventArgs e)
        {
            if (isUpdating)
            {
                return;
            }

            var parameter = e.Arg == CheckState.Checked;
            ((RodViewModelBase)Model).IsSelectable(parameter);
        }

        /// <summary>
        /// Обработчик изменения состояния первого переключателя в модели
        /// </summary>
        private void OnEnabledChanged(object sender, bool parameter)
        {
            if (isUpdating)
            {
                return;
            }

            // The flag is set before the controls change, so if setting IsChecked raises
            // CheckedChanged, OnMainToggleChecked returns early instead of writing to the model
            // again.
            isUpdating = true;

            mainToggle.IsChecked = parameter;
            // The first-level selector is shown, and firstOption is usable, only while the main
            // checkbox is on.
            firstLevelSelector.GetControl().IsVisible = parameter;
            firstOption.IsEnabled = parameter;

            isUpdating = false;
        }

        /// <summary>
        /// Обработчик изменения состояния второго переключателя в модели
        /// </summary>
        private void OnExpandedChanged(object sender, bool parameter)
        {
            if (isUpdating)
            {
                return;
            }

            isUpdating = true;

            firstOption.IsChecked = parameter;
            // Expanding shows secondLevelSelector and enables thirdOption, completing the chain
            // mainToggle, firstOption, thirdOption that FillToggles also applies.
            secondLevelSelector.GetControl().IsVisible = parameter;
            thirdOption.IsEnabled = parameter;

            isUpdating = false;
        }

        /// <summary>
        /// Обработчик изменения состояния третьего переключателя в модели
        /// </summary>
        private void OnSelectableChanged(object sender, bool parameter)
        {
            if (isUpdating)
            {
                return;
            }

            isUpdating = true;

            thirdOption.IsChecked = parameter;
            // thirdOption has no dependent checkbox, so only its selector's visibility follows it.
            thirdLevelSelector.GetControl().IsVisible = parameter;

            isUpdating = false;
        }

        /// <summary>
        /// Обработчик изменения выбранного раздела
        /// </summary>
        protected override void OnTextInputChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (isUpdating)
            {
                return;
            }

            // A missing selection or a non-string tag leaves the model's section unchanged.
            var itemTag = e.SelectedItem?.Tag as string;
            if (itemTag != null)
            {
                Model.GetGuid().SetSection(itemTag);
            }
        }

        /// <summary>
        /// Обработчик изменения числового значения из списка
        /// </summary>
        protected override void OnSecondInputChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (isUpdating)
            {
                return;
            }

            var itemTag = e.SelectedItem?.Tag as string;
            if (itemTag != null
                && double.TryParse(itemTag, NumberStyles.Float, new CultureInfo(StringTable.GetString306()), out var value))
            {
                Model.GetGuid().SetUniversalValue(value);
            }
        }

        /// <inheritdoc/>
        protected override void OnSelectorChanged(object sender, SelectControlItemChangedEventArgs e)
        {
        }
        #endregion

        #region Создание контролов

        /// <inheritdoc/>
        protected override FrameControl CreateSelectionFrame()
        {
            // A new GUID string is used as the control's identifier on every call.
            mainToggle = new ToggleControl(Guid.NewGuid().ToString(), UiStrings.StringResource23, ToggleControlType.CheckBox)
            {
                HorizontalAlignment = HorizontalAlignment.Center
            };

            firstLevelSelector = new AlignmentSelector(HorizontalAlignment.Right);

            var grid = new GridControl
            {
                RowCount = 1,
                ColumnCount = 2
            };
            // The left column takes a fifth of the width for the checkbox and the right column 80%
            // for the alignment selector; the other two frames use the same split.
            grid.WidthRatios[0] = 0.2;
            grid.WidthRatios[1] = 0.8;

            grid.SetControl(0, 0, mainToggle);
            grid.SetControl(0, 1, firstLevelSelector.GetControl());

            return FrameFactory.Create(UiStrings.StringResource23, grid);
        }

        /// <inheritdoc/>
        protected override FrameControl CreateOptionsFrame()
        {
            firstOption = new ToggleControl
            {
                Text = UiStrings.StringResource09,
                Type = ToggleControlType.CheckBox,
                HorizontalAlignment = HorizontalAlignment.Center
            };

            secondLevelSelector = new AlignmentSelector(HorizontalAlignment.Right);
            // Keys and values are the same labels; ToDictionary throws ArgumentException if a
            // label repeats.
            var typeItems = BoltConverter.EnumerateFastenerLabels().ToDictionary(k => k, v => v);
            var statusItems = BoltConverter.EnumerateMinimalLabels().ToDictionary(k => k, v => v);
            // base. reaches the base class's CreateRangeSettings method, which is hidden here by
            // the property of the same name.
            rangeEditor = new ControlBuilder(new BuildContext(), base.CreateRangeSettings(), 4, ParameterBinder.DefaultStyle());
            // Four choice rows: type, status, aliases into firstInput and keywords into
            // secondInput; the last two get fresh GUIDs as keys.
            rangeEditor.Add(
                context.Create<string>(null, StringTable.GetString580(), typeItems, 0, new BoxedValue(StringTable.GetString114()), ref typeSelector),
                context.Create<string>(null, StringTable.GetString581(), statusItems, 0, new BoxedValue(StringTable.GetString582()), ref statusSelector),
                context.Create<string>(null, UiStrings.StringResource40, model.Aliases(), 0, Guid.NewGuid(), ref firstInput),
                context.Create<string>(null, UiStrings.StringResource43, model.Keywords(), 0, Guid.NewGuid(), ref secondInput));

            // The type and status handlers are attached here rather than in SubscribeEvents.
            if (typeSelector != null)
            {
                typeSelector.ItemChanged += OnTypeChanged;
            }
            if (statusSelector != null)
            {
                statusSelector.ItemChanged += OnStatusChanged;
            }

            var grid = new GridControl
            {
                RowCount = 2,
                ColumnCount = 2,
            };
            grid.WidthRatios[0] = 0.2;
            grid.WidthRatios[1] = 0.8;

            grid.SetControl(0, 0, firstOption);
            grid.SetControl(0, 1, secondLevelSelector.GetControl());
            grid.SetControl(1, 0, rangeEditor.GetControl());
            // The second row holds the range editor, spanning both columns under the checkbox and
            // its selector.
            grid.SetColumnSpan(1, 0, 2);

            return FrameFactory.Create(UiStrings.StringResource09, grid);
        }

        /// <inheritdoc/>
        protected override BaseControl CreatePreviewControl()
        {
            var buildContext = new BuildContext();
            detailEditor = new ControlBuilder(buildContext, ParameterBinder.DefaultColumns(), 7, ParameterBinder.DefaultStyle());
            // FillParameters binds these rows to model parameters whose names differ from the
            // properties: layout gets height, upper bound depth, range length, step count offset,
            // min range thickness, max range shelf thickness, and gain clearance.
            detailEditor.Add(
                context.Create(StringTable.GetString69(), string.Empty, BuildLayout, new BoxedValue(StringTable.GetString69()), ref layoutBinding),
                context.Create(StringTable.GetString70(), string.Empty, UpperBound, new BoxedValue(StringTable.GetString70()), ref upperBoundBinding),
                context.Create(StringTable.GetString71(), string.Empty, CreateRangeSettings, new BoxedValue(StringTable.GetString71()), ref rangeBinding),
                context.Create(StringTable.GetString72(), string.Empty, StepCount, new BoxedValue(StringTable.GetString72()), ref stepCountBinding),
                context.Create(StringTable.GetString583(), string.Empty, MinRange, new BoxedValue(StringTable.GetString583()), ref minRangeBinding),
                context.Create(StringTable.GetString110(), string.Empty, MaxRange, new BoxedValue(StringTable.GetString110()), ref maxRangeBinding),
                context.Create(StringTable.GetString67(), string.Empty, Gain, new BoxedValue(StringTable.GetString67()), ref gainBinding));

            return FrameFactory.Create(UiStrings.StringResource22, detailEditor.GetControl());
        }

        /// <inheritdoc/>
        protected override FrameControl CreateToggleFrame()
        {
            thirdOption = new ToggleControl
            {
                Text = UiStrings.StringResource72,
                Type = ToggleControlType.CheckBox,
                HorizontalAlignment = HorizontalAlignment.Center
            };

            thirdLevelSelector = new AlignmentSelector(HorizontalAlignment.Right);

            var grid = new GridControl
            {
                RowCount = 1,
                ColumnCount = 2
            };
            grid.WidthRatios[0] = 0.2;
            grid.WidthRatios[1] = 0.8;

            grid.SetControl(0, 0, thirdOption);
            grid.SetControl(0, 1, thirdLevelSelector.GetControl());

            return FrameFactory.Create(UiStrings.StringResource72, grid);
        }
        #endregion

        #region Методы

        /// <summary>
        /// Обработчик изменения типа
        /// </summary>
        private void OnTypeChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (isUpdating)
            {
                return;
            }

            var itemTag = e.SelectedItem?.Tag as string;
            // The tag is parsed as an integer in the same culture; a missing selection or a
            // non-numeric tag leaves the bracket type unchanged.
            if (itemTag != null && int.TryParse(itemTag, NumberStyles.Float, new CultureInfo(StringTable.GetString306()),
                    out var parameterType))
            {
                Model.GetGuid().SetBracketType(parameterType);
            }
        }

        /// <summary>
        /// Обработчик изменения состояния
        /// </summary>
        private void OnStatusChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (isUpdating)
            {
                return;
            }

            var itemTag = e.SelectedItem?.Tag as string;
            // The status uses the same parse rules as the type; a tag that fails to parse is
            // ignored.
            if (itemTag != null && int.TryParse(itemTag, NumberStyles.Float, new CultureInfo(StringTable.GetString306()),
                    out var parameterStatus))
            {
                Model.GetGuid().SetBracketStatus(parameterStatus);
            }
        }

        /// <summary>
        /// Включить или отключить поля ввода в зависимости от выбранных типа и состояния
        /// </summary>
        private void UpdateEnabledInputs()
        {
            if (upperBoundBinding != null)
            {
                // The upper-bound row is editable only for a bracket status above 1: status 2
                // enables it, status 0 or 1 disables it.
                context.SetEnabled(upperBoundBinding, Model.GetGuid().GetBracketStatus() > 1);
            }

            if (stepCountBinding != null)
            {
                // Likewise, the step-count row is editable only when the bracket type is above 1.
                context.SetEnabled(stepCountBinding, Model.GetGuid().GetBracketType() > 1);
            }
        }

        /// <summary>
        /// Общий метод для заполнения данных
        /// </summary>
        public void Refresh()
        {
            // A Refresh started while another is running does nothing.
            if (isUpdating)
            {
                return;
            }

            isUpdating = true;

            // Choice lists are filled first, then base control states and parameters, and toggles
            // last; FillToggles ends with UpdateEnabledInputs, so enabled states are decided after
            // the bindings have their parameters.
            FillSelectors();
            SyncControlStates();
            FillParameters();
            FillToggles();

            isUpdating = false;
        }

        /// <inheritdoc/>
        protected override void SyncControlStates()
        {
            base.SyncControlStates();
        }

        private void FillToggles()
        {
            // Checked and enabled states mirror the model, applying the same chain as the
            // model-event handlers.
            mainToggle.IsChecked = Model.IsEnabled();
            firstOption.IsChecked = Model.IsExpanded();
            thirdOption.IsChecked = Model.IsSelectable();
            firstOption.IsEnabled = Model.IsEnabled();
            thirdOption.IsEnabled = Model.IsExpanded();

            // Each selector shows a model value and is visible only while its matching model flag
            // is on.
            firstLevelSelector.Select(Model.Keywords());
            firstLevelSelector.GetControl().IsVisible = Model.IsEnabled();
            secondLevelSelector.Select(Model.Synonyms());
            secondLevelSelector.GetControl().IsVisible = Model.IsExpanded();
            thirdLevelSelector.Select(Model.Layout());
            thirdLevelSelector.GetControl().IsVisible = Model.IsSelectable();

            UpdateEnabledInputs();
        }

        private void FillParameters()
        {
            layoutBinding?.SetParameter(Model.GetGuid().HeightParameter());
            upperBoundBinding?.SetParameter(Model.GetGuid().DepthParameter());
            rangeBinding?.SetParameter(Model.GetGuid().LengthParameter());
            stepCountBinding?.SetParameter(Model.GetGuid().OffsetParameter());
            minRangeBinding?.SetParameter(Model.GetGuid().ThicknessParameter());
            maxRangeBinding?.SetParameter(Model.GetGuid().ShelfThicknessParameter());
            gainBinding?.SetParameter(Model.GetGuid().ClearanceParameter());
        }

        /// <summary>
        /// Заполнить комбобоксы данными
        /// </summary>
        private void FillSelectors()
        {
            var sectionSelect = firstInput?.GetControl() as SelectControl;
            if (sectionSelect != null)
            {
                // The list is cleared before refilling, so repeated refreshes do not duplicate
                // items; the model's section is then selected.
                sectionSelect.Items.Clear();
                CollectionHelper.AddRange(sectionSelect.Items, ((RodViewModelBase)Model).Aliases().Select(p => p.Value).ToList());
                ControlValueSetter.SetValue(sectionSelect, Model.GetGuid().GetSection());
            }

            var valueSelect = secondInput?.GetControl() as SelectControl;
            if (valueSelect != null)
            {
                valueSelect.Items.Clear();
                CollectionHelper.AddRange(valueSelect.Items, ((RodViewModelBase)Model).Keywords().Select(p => p.Value).ToList());
                // Formatted in the same culture that OnSecondInputChanged parses with, so the
                // stored value matches the item text.
                ControlValueSetter.SetValue(valueSelect, Model.GetGuid().GetUniversalValue().ToString(new CultureInfo(StringTable.GetString306())));
            }

            var typeSelect = typeSelector?.GetControl() as SelectControl;
            if (typeSelect != null)
            {
                // The type and status lists keep their items; only the selection is set from the
                // model, using ToString without an explicit culture.
                ControlValueSetter.SetValue(typeSelect, Model.GetGuid().GetBracketType().ToString());
            }

            var statusSelect = statusSelector?.GetControl() as SelectControl;
            if (statusSelect != null)
            {
                ControlValueSetter.SetValue(statusSelect, Model.GetGuid().GetBracketStatus().ToString());
            }
        }

        private void OnFirstLevelSelected(object sender, ToolState state)
        {
            // Forwards the chosen alignment state to the model's primary level; the other two
            // selectors feed the secondary and tertiary levels.
            Model.SetPrimaryLevel(state);
        }

        private void OnSecondLevelSelected(object sender, ToolState state)
        {
            Model.SetSecondaryLevel(state);
        }

        private void OnThirdLevelSelected(object sender, ToolState state)
        {
            Model.SetTertiaryLevel(state);
        }
        #endregion
    }
}
