/*
 * Drives a parameter dialog for bend settings: it builds a grid of select lists, check boxes, a
 * bound parameter table and a preview, and keeps them in step with three parameter objects held as
 * _firstSet, _mainParameters and _secondSet. Each user edit reaches a handler that writes the new
 * value into one of those objects; selection and toggle handlers then call RefreshAllControls,
 * which derives the check mode from the dimension, sets visibility, pushes the stored values back
 * into the controls and rebuilds the preview rows. The _isUpdating flag makes every handler return
 * early while that refresh writes into controls, so programmatic writes do not feed back into the
 * model. Outside listeners learn of edits through the Changed and ValueChanged events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TFlex.Dialogs;
using App.Fragments;
using App.Text.Railings;
using Gui;
using Localization;
using CheckMode = Gui.BendConstants.CheckMode;
using DimensionSettings = Gui.BendConstants.DimensionSettings;
using StageKind = Gui.BendConstants.StageKind;
using AlignMode = Gui.BendConstants.AlignMode;
using DirectionKind = Gui.BendConstants.DirectionKind;
using LayoutKind = Gui.BendConstants.LayoutKind;
using ModeKind = Gui.BendConstants.ModeKind;
using A;
using a;
using m;
using StringTable = App.Text.Railings.StringTable;
using H;
using ConnectorLookup = E.ConnectorLookup;

namespace ParameterDialogs
{
    using Resources2 = global::Localization.Resources2;
    /// <summary>
    /// Owns the dialog controls and mirrors user edits into the three parameter objects, with
    /// RefreshAllControls as the single path that turns model state back into control state.
    /// </summary>
    public class ParameterDialogController
    {
        /// <summary>
        /// Outermost grid built by CreateControls; it holds the content grid with the main grid
        /// above the parameter grid.
        /// </summary>
        GridControl _rootGrid;

        /// <summary>
        /// True while RefreshAllControls is writing into controls; every handler, OnChanged and
        /// OnValueChanged return at once while it is set.
        /// </summary>
        bool _isUpdating;
        /// <summary>
        /// Read by UpdateModeControls and UpdatePreview; when set, the mode check box is shown
        /// disabled and the preview always uses the first row set.
        /// </summary>
        bool _isReadOnly;

        /// <summary>
        /// Check mode before the latest dimension or align change, compared by UpdateValue6Defaults
        /// to detect entering or leaving Directional mode.
        /// </summary>
        CheckMode _previousCheckMode;
        /// <summary>
        /// Align mode before the latest align change; starts at Start so a first switch into
        /// Directional mode sees Start as the earlier value.
        /// </summary>
        AlignMode _previousAlignMode = AlignMode.Start;

        /// <summary>
        /// The three parameter objects the controls edit; handlers write into them and
        /// RefreshAllControls reads them back.
        /// </summary>
        ThresholdSetting _firstSet;
        BendParameters _mainParameters;
        BendFlangeInfo _secondSet;
        GroupSettings _groupSettings;

        /// <summary>
        /// Select lists created in CreateMainGrid; their handlers are attached in SetEventHandlers
        /// after FillItems has filled them.
        /// </summary>
        SelectControl _dimensionSelectControl;
        SelectControl _alignSelectControl;
        SelectControl _layoutSelectControl;
        SelectControl _stageSelectControl;
        SelectControl _directionSelectControl;
        SelectControl _curveSelectControl;

        /// <summary>
        /// Three-state check boxes; Indeterminate stands for a value that has not been set.
        /// </summary>
        ToggleControl _spacingToggleControl;
        ToggleControl _modeToggleControl;

        /// <summary>
        /// Preview control fed by UpdatePreview with rows built from _groupSettings; disposed in
        /// ReleaseResources.
        /// </summary>
        PreviewHost _preview;

        /// <summary>
        /// Offset passed to ComputeSpacing when the row count is edited in Staged mode.
        /// </summary>
        double _spacingOffset;

        /// <summary>
        /// Binder that routes element value, toggle and selection events to the three OnElement
        /// handlers and sets element visibility and enabled state.
        /// </summary>
        ValueBinder _binder;
        /// <summary>
        /// Supplies the fourteen bindable element slots and the parameter table control; built over
        /// _binder, so _binder must exist first.
        /// </summary>
        readonly RailingParameterBinder _parameterBinder;

        /// <summary>
        /// Chooses primary or secondary behaviour: which dimension items are offered, which of
        /// Lower, Upper and Length are shown, the preview anchor and the mode check box texts.
        /// </summary>
        bool _isPrimary = true;
        /// <summary>
        /// Marker of the value the user edited last; UpdateValue7Hint compares it with the marker
        /// that OnValue7Changed stores.
        /// </summary>
        string _lastEditedValue = StringTable.GetString432();

        /// <summary>
        /// Raised through OnChanged after a select list or check box change has been applied and
        /// refreshed.
        /// </summary>
        public event EventHandler Changed;
        /// <summary>
        /// Raised through OnValueChanged after a bound element reports a selection.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// The order of steps is needed: the binders must exist before CreateControls, which reads
        /// element slots from them, and the controls must exist before FillItems and
        /// SetEventHandlers touch them.
        /// </summary>
        public ParameterDialogController(ThresholdSetting firstSet, BendParameters mainParameters, BendFlangeInfo secondSet, bool isPrimary)
        {
            // Set before UpdateAnchor, which picks the preview anchor from this flag.
            _isPrimary = isPrimary;
            _groupSettings = new GroupSettings();
            // Only touches _groupSettings, so it can run before any control or binder exists;
            // CreateMainGrid then builds the preview from the group it configured.
            UpdateAnchor();

            _binder = new ValueBinder(OnElementValueChanged, OnElementToggled, OnElementSelected);
            _parameterBinder = new RailingParameterBinder(_binder, RailingDialogMode.Default);

            _firstSet = firstSet;
            _mainParameters = mainParameters;
            _secondSet = secondSet;

            CreateControls();
            FillItems();
            SetEventHandlers();
        }

        #region Public Methods

        /// <summary>
        /// Recomputes the connector angle on _secondSet from the main connector's key and size,
        /// then refreshes every control so the new angle reaches the view.
        /// </summary>
        public void ApplyChange(bool value)
        {
            // Reads _mainParameters.Connector, so the main parameters must be in place before this
            // is called.
            _secondSet.SetConnectorAngle(AngleHelper.FromConnector(_mainParameters.Connector.Key, _mainParameters.Connector.GetSize()));
            RefreshAllControls();
        }

        /// <summary>
        /// Stores the flag and refreshes at once, so the mode check box and the preview change
        /// straight away.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            _isReadOnly = value;
            RefreshAllControls();
        }

        public GridControl GetRootGrid()
        {
            return _rootGrid;
        }

        public void SetRootGrid(GridControl value)
        {
            _rootGrid = value;
        }

        public BendParameters GetMainParameters()
        {
            return _mainParameters;
        }

        /// <summary>
        /// Replaces the object without refreshing; the controls keep their old values until the
        /// next RefreshAllControls run, for example through SetReadOnly or ApplyChange.
        /// </summary>
        public void SetMainParameters(BendParameters value)
        {
            _mainParameters = value;
        }

        public ThresholdSetting GetFirstSet()
        {
            return _firstSet;
        }

        /// <summary>
        /// Like the other setters, this only swaps the reference and leaves the controls as they
        /// are until the next refresh.
        /// </summary>
        public void SetFirstSet(ThresholdSetting value)
        {
            _firstSet = value;
        }

        public BendFlangeInfo GetSecondSet()
        {
            return _secondSet;
        }

        public void SetSecondSet(BendFlangeInfo value)
        {
            _secondSet = value;
        }

        /// <summary>
        /// Add and remove wrappers over the two public events, for callers that work through
        /// methods.
        /// </summary>
        public void AddChanged(EventHandler handler)
        {
            Changed += handler;
        }

        public void RemoveChanged(EventHandler handler)
        {
            Changed -= handler;
        }

        public void AddValueChanged(EventHandler handler)
        {
            ValueChanged += handler;
        }

        public void RemoveValueChanged(EventHandler handler)
        {
            ValueChanged -= handler;
        }

        public bool IsRootVisible()
        {
            // Reads the root grid, which CreateControls builds in the constructor or SetRootGrid
            // replaces.
            return _rootGrid.IsVisible;
        }

        public void SetRootVisible(bool value)
        {
            _rootGrid.IsVisible = value;
        }

        /// <summary>
        /// Only the preview host is disposed here; the controls and their event handlers stay in
        /// place.
        /// </summary>
        public void ReleaseResources()
        {
            if (_preview == null)
                return;

            _preview.Dispose();
        }

        #endregion

        #region Elements

        /// <summary>
        /// Each property fetches its slot from the parameter binder on every access; this is the
        /// one place that fixes which slot number means which value, for example Lower is slot 08
        /// and Count is slot 14.
        /// </summary>
        BindableElement Value1Element { get { return _parameterBinder.GetResultSlot01(); } }
        BindableElement Value2Element { get { return _parameterBinder.GetResultSlot02(); } }
        BindableElement Value3Element { get { return _parameterBinder.GetResultSlot03(); } }
        BindableElement Value4Element { get { return _parameterBinder.GetResultSlot04(); } }
        BindableElement Value5Element { get { return _parameterBinder.GetResultSlot05(); } }
        BindableElement Value6Element { get { return _parameterBinder.GetResultSlot06(); } }
        BindableElement Value7Element { get { return _parameterBinder.GetResultSlot07(); } }
        BindableElement LowerElement { get { return _parameterBinder.GetResultSlot08(); } }
        BindableElement UpperElement { get { return _parameterBinder.GetResultSlot09(); } }
        BindableElement WidthElement { get { return _parameterBinder.GetResultSlot10(); } }
        BindableElement LengthElement { get { return _parameterBinder.GetResultSlot11(); } }
        BindableElement AngleElement { get { return _parameterBinder.GetResultSlot12(); } }
        BindableElement ExtraElement { get { return _parameterBinder.GetResultSlot13(); } }
        BindableElement CountElement { get { return _parameterBinder.GetResultSlot14(); } }

        #endregion

        #region Element Event Handlers

        /// <summary>
        /// The comment is cleared first, so a sender that is not a BindableElement leaves it empty
        /// and skips the preview update.
        /// </summary>
        void OnElementValueChanged(object sender, EventArgs e)
        {
            _groupSettings.ClearComment();
            var element = sender as BindableElement;
            if (element != null)
            {
                // The element's tag name becomes the preview comment; a tag that is not a
                // NamedValue, or has no name, gives an empty string.
                string comment = (element.GetTag() as NamedValue)?.GetName() ?? string.Empty;
                _groupSettings.comment = comment;
                UpdatePreview();
            }
        }

        /// <summary>
        /// The preview is rebuilt with the comment cleared before the element switches its own
        /// direction; a null or foreign sender skips the switch through the null-conditional call.
        /// </summary>
        void OnElementToggled(object sender, EventArgs e)
        {
            _groupSettings.ClearComment();
            UpdatePreview();
            var element = sender as BindableElement;
            element?.SwitchDirection();
        }

        /// <summary>
        /// Refreshes first and then raises ValueChanged with the element's input control as sender,
        /// so listeners see controls that already match the model.
        /// </summary>
        void OnElementSelected(object sender, EventArgs e)
        {
            var element = sender as BindableElement;
            if (element != null)
            {
                RefreshAllControls();
                OnValueChanged(element.GetInputControl());
            }
        }

        /// <summary>
        /// The preview starts with no rows; its first rows arrive here once it has loaded.
        /// </summary>
        void OnPreviewLoaded(object sender, RoutedEventArgs e)
        {
            UpdatePreview();
        }

        #endregion

        #region Control Event Handlers

        /// <summary>
        /// The selected index is cast straight to StageKind, so the stage list order must match
        /// that enum; no selection stores StageKind.None and clears StageSet.
        /// </summary>
        void OnStageChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            if (_stageSelectControl.SelectedIndex != -1)
            {
                _secondSet.SetStage((StageKind)_stageSelectControl.SelectedIndex);
                _secondSet.StageSet = true;
                // This index is overwritten from the stage by UpdatePreview during the refresh
                // below.
                _groupSettings.secondaryIndex = _stageSelectControl.SelectedIndex;
            }
            else
            {
                _secondSet.SetStage(StageKind.None);
                _secondSet.StageSet = false;
                _groupSettings.secondaryIndex = 0;
            }

            RefreshAllControls();
            OnChanged(_stageSelectControl);
        }

        /// <summary>
        /// Maps the three check states onto the mode: Checked to On, Unchecked to Off,
        /// Indeterminate to None with ModeSet cleared.
        /// </summary>
        void OnModeChanged(object sender, CheckedChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            if (_modeToggleControl.CheckState == CheckState.Checked)
            {
                _secondSet.SetMode(ModeKind.On);
                _secondSet.ModeSet = true;
                // The primaryIndex written in these branches is recomputed by UpdateModeControls
                // and UpdatePreview during the refresh that follows.
                _groupSettings.primaryIndex = 1;
            }
            else if (_modeToggleControl.CheckState == CheckState.Unchecked)
            {
                _secondSet.SetMode(ModeKind.Off);
                _secondSet.ModeSet = true;
                _groupSettings.primaryIndex = 0;
            }
            else
            {
                _secondSet.SetMode(ModeKind.None);
                _secondSet.ModeSet = false;
                _groupSettings.primaryIndex = 0;
            }

            RefreshAllControls();
            UpdatePreview();
            OnChanged(_modeToggleControl);
        }

        /// <summary>
        /// Value handlers like this one only write the model: there is no refresh and no Changed
        /// event, and the control already shows the typed value.
        /// </summary>
        void OnExtraChanged(object sender, ValueChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            _mainParameters.ExtraSet = true;
            _mainParameters.SetExtra(_binder.GetValue(ExtraElement));
            // Records Extra as the last edited value; only the Value7 marker changes a hint in
            // UpdateValue7Hint.
            _lastEditedValue = StringTable.GetString433();
        }

        /// <summary>
        /// Besides the length, the derived angle on _secondSet is recomputed through
        /// AngleHelper.Complement from the stored length.
        /// </summary>
        void OnLengthChanged(object sender, ValueChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            _secondSet.LengthSet = true;
            _secondSet.SetLength(_binder.GetValue(LengthElement));
            _secondSet.SetDerivedAngle(AngleHelper.Complement(_secondSet.GetLength()));
        }

        void OnWidthChanged(object sender, ValueChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            _secondSet.WidthSet = true;
            _secondSet.SetWidth(_binder.GetValue(WidthElement));
        }

        /// <summary>
        /// Records Upper as the last edited value, while the matching Lower handler instead turns
        /// the first set on.
        /// </summary>
        void OnUpperChanged(object sender, ValueChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            _firstSet.UpperSet = true;
            _firstSet.SetUpper(_binder.GetValue(UpperElement));
            _lastEditedValue = StringTable.GetString434();
        }

        void OnLowerChanged(object sender, ValueChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            _firstSet.LowerSet = true;
            _firstSet.SetLower(_binder.GetValue(LowerElement));
            // Editing Lower turns the first set on; editing Upper does not.
            _firstSet.Enabled = true;
        }

        /// <summary>
        /// Only completed edits in Staged mode count: while the input is still being typed, or in
        /// any other check mode, the count is ignored.
        /// </summary>
        void OnCountChanged(object sender, ValueChangedEventArgs e)
        {
            if (_isUpdating || e.State == NumericInputControlState.Editing || _mainParameters.GetCheckMode() != CheckMode.Staged)
                return;

            // Marking Value7 as set also makes RefreshAllControls show RowCount in the count
            // field.
            _mainParameters.Value7Set = true;
            // The value is truncated to an int, so 3.7 becomes 3; the next refresh then overwrites
            // RowCount through UpdateRowCount.
            _mainParameters.RowCount = (int)_binder.GetValue(CountElement);
            // Value7 is not typed here; it is derived from the new row count and the current
            // parameter sets through BendLineBuilder.
            _mainParameters.SetValue7(ComputeSpacing(_mainParameters, _firstSet, _secondSet, _spacingOffset, _isPrimary));
            _lastEditedValue = StringTable.GetString435();
        }

        /// <summary>
        /// Stores the Value7 marker; UpdateValue7Hint picks its first hint only while this marker
        /// is the last edit.
        /// </summary>
        void OnValue7Changed(object sender, ValueChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            _mainParameters.Value7Set = true;
            _mainParameters.SetValue7(_binder.GetValue(Value7Element));
            _lastEditedValue = StringTable.GetString436();
        }

        void OnValue6Changed(object sender, ValueChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            _mainParameters.Value6Set = true;
            _mainParameters.SetValue6(_binder.GetValue(Value6Element));
        }

        void OnValue5Changed(object sender, ValueChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            _mainParameters.Value5Set = true;
            _mainParameters.SetValue5(_binder.GetValue(Value5Element));
        }

        void OnValue4Changed(object sender, ValueChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            _mainParameters.Value4Set = true;
            _mainParameters.SetValue4(_binder.GetValue(Value4Element));
        }

        void OnValue3Changed(object sender, ValueChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            _mainParameters.Value3Set = true;
            _mainParameters.SetValue3(_binder.GetValue(Value3Element));
        }

        void OnValue2Changed(object sender, ValueChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            _mainParameters.Value2Set = true;
            _mainParameters.SetValue2(_binder.GetValue(Value2Element));
        }

        void OnValue1Changed(object sender, ValueChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            _mainParameters.Value1Set = true;
            _mainParameters.SetValue1(_binder.GetValue(Value1Element));
        }

        /// <summary>
        /// Spacing is first reset to -1 and unset, and then each check state, with the check mode,
        /// decides the final value.
        /// </summary>
        void OnSpacingChanged(object sender, CheckedChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            _mainParameters.SetSpacing(-1);
            _mainParameters.SpacingSet = false;
            _groupSettings.spacing = 0;

            // Staged mode forces spacing 1 whatever the check state, since the check box is hidden
            // in that mode.
            if (_spacingToggleControl.CheckState == CheckState.Checked || _mainParameters.GetCheckMode() == CheckMode.Staged)
            {
                _mainParameters.SetSpacing(1);
                _mainParameters.SpacingSet = true;
                _groupSettings.spacing = 1;
            }
            else if (_spacingToggleControl.CheckState == CheckState.Unchecked)
            {
                _mainParameters.SetSpacing(0);
                _mainParameters.SpacingSet = true;
                _groupSettings.spacing = 0;
            }

            RefreshAllControls();
            OnChanged(_spacingToggleControl);
        }

        /// <summary>
        /// The check mode before the change is saved first, so UpdateValue6Defaults can tell
        /// whether Directional mode was just entered or left.
        /// </summary>
        void OnDimensionChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            _previousCheckMode = _mainParameters.GetCheckMode();
            _groupSettings.ClearComment();

            if (_dimensionSelectControl.SelectedIndex != -1)
            {
                // The dimension comes from the item's Tag, not its index, because the primary and
                // secondary dimension lists hold different items.
                _mainParameters.SetDimension((DimensionSettings)_dimensionSelectControl.SelectedItem.Tag);
                _mainParameters.DimensionSet = true;
            }
            else
            {
                _mainParameters.SetDimension(DimensionSettings.Undefined);
                _mainParameters.DimensionSet = false;
            }

            RefreshAllControls();
            OnChanged(_dimensionSelectControl);
        }

        /// <summary>
        /// The previous check mode is only overwritten while the current mode is Directional, while
        /// the previous align mode is always saved, both for UpdateValue6Defaults.
        /// </summary>
        void OnAlignChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            if (_mainParameters.GetCheckMode() == CheckMode.Directional)
                _previousCheckMode = CheckMode.Directional;

            _previousAlignMode = _mainParameters.GetAlignMode();

            if (_alignSelectControl.SelectedIndex != -1)
            {
                // The index is cast straight to AlignMode, so the align list order must match that
                // enum; RefreshAllControls relies on the same order in reverse.
                _mainParameters.SetAlignMode((AlignMode)_alignSelectControl.SelectedIndex);
                _mainParameters.AlignModeSet = true;
            }
            else
            {
                _mainParameters.SetAlignMode(AlignMode.None);
                _mainParameters.AlignModeSet = false;
            }

            _groupSettings.ClearComment();
            // The align value is read from SelectedItem only when an item is selected.
            if (_alignSelectControl.SelectedIndex != -1)
                _mainParameters.SetAlignValue(BendConstants.ParseAlignValue(_alignSelectControl.SelectedItem.Text));

            RefreshAllControls();
            OnChanged(_alignSelectControl);
        }

        /// <summary>
        /// The layout comes from the selected item's Tag, since the layout list is filled from
        /// LayoutItems and looked up by value in the refresh.
        /// </summary>
        void OnLayoutChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            _mainParameters.SetLayout((LayoutKind)_layoutSelectControl.SelectedItem.Tag);

            switch (_mainParameters.GetLayout())
            {
                // None marks the layout unset; Even, Fixed and Mixed mark it set; any other value
                // leaves LayoutSet as it was.
                case LayoutKind.None:
                    _mainParameters.LayoutSet = false;
                    break;
                case LayoutKind.Even:
                case LayoutKind.Fixed:
                case LayoutKind.Mixed:
                    _mainParameters.LayoutSet = true;
                    break;
            }

            _groupSettings.ClearComment();
            RefreshAllControls();
            OnChanged(_layoutSelectControl);
        }

        /// <summary>
        /// Index and item text are both stored; with no selection the direction becomes None and
        /// its text comes from the string table.
        /// </summary>
        void OnDirectionChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            if (_directionSelectControl.SelectedIndex != -1)
            {
                _mainParameters.SetDirection((DirectionKind)_directionSelectControl.SelectedIndex);
                _mainParameters.DirectionSet = true;
                _mainParameters.SetDirectionText(_directionSelectControl.SelectedItem.Text);
            }
            else
            {
                _mainParameters.SetDirection(DirectionKind.None);
                _mainParameters.DirectionSet = false;
                _mainParameters.SetDirectionText(StringTable.GetString0());
            }

            _groupSettings.ClearComment();
            RefreshAllControls();
            OnChanged(_directionSelectControl);
        }

        void OnCurveChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            // The selected index is cast to CurveKind as it is, so no selection gives -1.
            _mainParameters.SetCurve((CurveKind)(_curveSelectControl.SelectedIndex != -1 ? _curveSelectControl.SelectedIndex : -1));

            _groupSettings.ClearComment();
            RefreshAllControls();
            OnChanged(_curveSelectControl);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Suppressed during a refresh, so only user-driven selections reach listeners; the control
        /// passed in becomes the sender.
        /// </summary>
        void OnValueChanged(BaseControl control)
        {
            if (_isUpdating)
                return;

            ValueChanged?.Invoke(control, new EventArgs());
        }

        /// <summary>
        /// Same rule as OnValueChanged: nothing is raised while _isUpdating is set.
        /// </summary>
        void OnChanged(BaseControl control)
        {
            if (_isUpdating)
                return;

            Changed?.Invoke(control, new EventArgs());
        }

        /// <summary>
        /// Primary sets edit Length and hide Lower and Upper; secondary sets do the reverse.
        /// UpdateModeControls runs later in the refresh and can still hide Length.
        /// </summary>
        void UpdateSetVisibility()
        {
            if (_isPrimary)
            {
                _binder.SetVisible(LowerElement, false);
                _binder.SetVisible(UpperElement, false);
                _binder.SetVisible(LengthElement, true);
            }
            else
            {
                _binder.SetVisible(LowerElement, true);
                _binder.SetVisible(UpperElement, true);
                _binder.SetVisible(LengthElement, false);
            }

            // Re-applies the anchor and group source each time, because primaryIndex may have
            // changed since the last call.
            UpdateAnchor();
        }

        /// <summary>
        /// Anchor -1 for primary and 0 for secondary; the group source is switched by whether
        /// primaryIndex is non-zero.
        /// </summary>
        void UpdateAnchor()
        {
            if (_isPrimary)
                _groupSettings.anchor = -1;
            else
                _groupSettings.anchor = 0;

            _groupSettings.ApplyGroupSource(_groupSettings.primaryIndex != 0);
        }

        /// <summary>
        /// Primary and secondary dialogs offer different dimension lists; all other lists are
        /// shared.
        /// </summary>
        void FillItems()
        {
            if (_isPrimary)
                BindingHelper.FillItems<int>(_dimensionSelectControl.Items, BendConstants.GetPrimaryDimensionItems());
            else
                BindingHelper.FillItems<int>(_dimensionSelectControl.Items, BendConstants.SecondaryDimensionItems);

            _dimensionSelectControl.PlaceholderText = Resources2.GetString205();

            BindingHelper.FillItems<int>(_layoutSelectControl.Items, BendConstants.LayoutItems);
            BindingHelper.FillItems<int>(_stageSelectControl.Items, BendConstants.StageItems);
            BindingHelper.FillItems<int>(_alignSelectControl.Items, BendConstants.AlignItems);
            BindingHelper.FillItems<int>(_directionSelectControl.Items, BendConstants.DirectionItems);
            BindingHelper.FillItems<int>(_curveSelectControl.Items, BendConstants.CurveItems);
        }

        /// <summary>
        /// Attached only after FillItems, so the handlers are not yet wired while the lists are
        /// being filled.
        /// </summary>
        void SetEventHandlers()
        {
            _dimensionSelectControl.SelectedItemChanged += OnDimensionChanged;
            _alignSelectControl.SelectedItemChanged += OnAlignChanged;
            _layoutSelectControl.SelectedItemChanged += OnLayoutChanged;
            _stageSelectControl.SelectedItemChanged += OnStageChanged;
            _directionSelectControl.SelectedItemChanged += OnDirectionChanged;
            _curveSelectControl.SelectedItemChanged += OnCurveChanged;

            Value1Element.AddValueChanged(OnValue1Changed);
            Value2Element.AddValueChanged(OnValue2Changed);
            Value3Element.AddValueChanged(OnValue3Changed);
            Value4Element.AddValueChanged(OnValue4Changed);
            Value5Element.AddValueChanged(OnValue5Changed);
            Value6Element.AddValueChanged(OnValue6Changed);
            Value7Element.AddValueChanged(OnValue7Changed);
            LowerElement.AddValueChanged(OnLowerChanged);
            UpperElement.AddValueChanged(OnUpperChanged);
            WidthElement.AddValueChanged(OnWidthChanged);
            LengthElement.AddValueChanged(OnLengthChanged);
            ExtraElement.AddValueChanged(OnExtraChanged);
            CountElement.AddValueChanged(OnCountChanged);

            _spacingToggleControl.CheckedChanged += OnSpacingChanged;
            _modeToggleControl.CheckedChanged += OnModeChanged;
        }

        /// <summary>
        /// The hint label is the second entry of the Value7 row; the as-cast yields null for any
        /// other entry type, so callers use null-conditional calls.
        /// </summary>
        ItemLabel GetValue7Label()
        {
            return _binder.Items[Value7Element].GetRow().GetEntries().ElementAt(1) as ItemLabel;
        }

        /// <summary>
        /// While the last edit was Value7 itself, the first hint is shown; any other last edit,
        /// including the starting value, gives the second hint.
        /// </summary>
        void UpdateValue7Hint()
        {
            ItemLabel label = GetValue7Label();

            if (_lastEditedValue == StringTable.GetString436())
                label?.SetHint(Resources2.GetString463());
            else
                label?.SetHint(Resources2.GetString406());
        }

        /// <summary>
        /// Skipped in Staged mode, where UpdateStage sets the Value7 hint instead.
        /// </summary>
        void UpdateSpacingHint()
        {
            if (_mainParameters.GetCheckMode() == CheckMode.Staged)
                return;

            ItemLabel label = GetValue7Label();
            // Default hint, kept when spacing is -1; spacing 1 repeats it and spacing 0 replaces
            // it.
            label?.SetHint(Resources2.GetString463());

            if (_mainParameters.GetSpacing() == 1)
                label?.SetHint(Resources2.GetString463());
            else if (_mainParameters.GetSpacing() == 0)
                label?.SetHint(Resources2.GetString406());
        }

        /// <summary>
        /// First step of every refresh: it turns the dimension into a check mode and lays down the
        /// base visibility that later steps adjust.
        /// </summary>
        void ApplyDimension()
        {
            _groupSettings.ClearComment();

            // An unset dimension is forced to Undefined, so the switch below always gets a value.
            if (!_mainParameters.DimensionSet)
                _mainParameters.SetDimension(DimensionSettings.Undefined);

            // The preview offset is 1 for an undefined dimension and -1 for any chosen one.
            _groupSettings.offset = _mainParameters.GetDimension() == DimensionSettings.Undefined ? 1 : -1;

            // Each dimension maps to the check mode of the same name; values outside these cases
            // keep the previous check mode.
            switch (_mainParameters.GetDimension())
            {
                case DimensionSettings.Flat:
                    _mainParameters.SetCheckMode(CheckMode.Flat);
                    break;
                case DimensionSettings.Single:
                    _mainParameters.SetCheckMode(CheckMode.Single);
                    break;
                case DimensionSettings.Triple:
                    _mainParameters.SetCheckMode(CheckMode.Triple);
                    break;
                case DimensionSettings.Double:
                    _mainParameters.SetCheckMode(CheckMode.Double);
                    break;
                case DimensionSettings.Staged:
                    _mainParameters.SetCheckMode(CheckMode.Staged);
                    break;
                case DimensionSettings.Directional:
                    _mainParameters.SetCheckMode(CheckMode.Directional);
                    break;
                case DimensionSettings.Undefined:
                    _mainParameters.SetCheckMode(CheckMode.Undefined);
                    break;
            }

            UpdateVisibility();
        }

        /// <summary>
        /// The baseline below is applied first so each refresh starts from the same state; only
        /// then does the check mode add to it.
        /// </summary>
        void UpdateVisibility()
        {
            _layoutSelectControl.IsVisible = true;
            _stageSelectControl.IsVisible = false;
            _alignSelectControl.IsVisible = true;
            _binder.SetVisible(Value1Element, true);
            _modeToggleControl.IsVisible = false;
            _binder.SetVisible(WidthElement, false);
            _binder.SetVisible(LengthElement, false);
            _binder.SetVisible(AngleElement, false);
            _binder.SetVisible(ExtraElement, false);
            // Re-enables Value2 on every refresh, undoing the disable that UpdateStage applies for
            // the Middle stage.
            _binder.SetEnabled(Value2Element, true);

            switch (_mainParameters.GetCheckMode())
            {
                // Flat hides all optional values and empties and disables the layout list; with
                // the list disabled, the refresh does not write a layout selection back into it.
                case CheckMode.Flat:
                    _binder.SetVisible(Value2Element, false);
                    _binder.SetVisible(Value3Element, false);
                    _binder.SetVisible(Value4Element, false);
                    _binder.SetVisible(Value5Element, false);
                    _binder.SetVisible(Value6Element, false);
                    _binder.SetVisible(Value7Element, false);
                    _binder.SetVisible(CountElement, false);
                    _layoutSelectControl.IsVisible = true;
                    _layoutSelectControl.IsEnabled = false;
                    // Clearing the selection here does not reach OnLayoutChanged, because
                    // _isUpdating is set during the refresh.
                    _layoutSelectControl.SelectedIndex = -1;
                    _directionSelectControl.IsVisible = false;
                    _spacingToggleControl.IsVisible = false;
                    _alignSelectControl.IsVisible = false;
                    _groupSettings.mode = DimensionSettings.Flat;
                    break;

                // Single, Double and Triple leave Value7 visibility to UpdateLayout, which shows
                // it only for Even or Mixed layouts.
                case CheckMode.Single:
                    _binder.SetVisible(Value2Element, true);
                    _binder.SetVisible(Value3Element, true);
                    _binder.SetVisible(Value4Element, true);
                    _binder.SetVisible(Value5Element, true);
                    _binder.SetVisible(Value6Element, true);
                    _binder.SetVisible(CountElement, false);
                    _layoutSelectControl.IsVisible = true;
                    _layoutSelectControl.IsEnabled = true;
                    _directionSelectControl.IsVisible = false;
                    _spacingToggleControl.IsVisible = true;
                    _alignSelectControl.IsVisible = false;
                    _groupSettings.mode = DimensionSettings.Single;
                    break;

                case CheckMode.Double:
                    _binder.SetVisible(Value2Element, false);
                    _binder.SetVisible(Value3Element, true);
                    _binder.SetVisible(Value4Element, false);
                    _binder.SetVisible(Value5Element, false);
                    _binder.SetVisible(Value6Element, false);
                    _binder.SetVisible(CountElement, false);
                    _layoutSelectControl.IsVisible = true;
                    _layoutSelectControl.IsEnabled = true;
                    _directionSelectControl.IsVisible = false;
                    _spacingToggleControl.IsVisible = true;
                    _alignSelectControl.IsVisible = false;
                    _groupSettings.mode = DimensionSettings.Double;
                    break;

                case CheckMode.Triple:
                    _binder.SetVisible(Value2Element, true);
                    _binder.SetVisible(Value3Element, true);
                    _binder.SetVisible(Value4Element, false);
                    _binder.SetVisible(Value5Element, false);
                    _binder.SetVisible(Value6Element, false);
                    _binder.SetVisible(CountElement, false);
                    _layoutSelectControl.IsVisible = true;
                    _layoutSelectControl.IsEnabled = true;
                    _directionSelectControl.IsVisible = false;
                    _spacingToggleControl.IsVisible = true;
                    _alignSelectControl.IsVisible = false;
                    _groupSettings.mode = DimensionSettings.Triple;
                    break;

                // Staged shows the count, width, length and a read-only angle, plus the stage list
                // and mode check box; UpdateModeControls then decides width and length from the
                // mode.
                case CheckMode.Staged:
                    _binder.SetVisible(Value2Element, true);
                    _binder.SetVisible(Value3Element, true);
                    _binder.SetVisible(Value4Element, false);
                    _binder.SetVisible(Value5Element, false);
                    _binder.SetVisible(Value6Element, false);
                    _binder.SetVisible(CountElement, true);
                    _binder.SetVisible(WidthElement, true);
                    _binder.SetVisible(LengthElement, true);
                    _binder.SetVisible(AngleElement, true);
                    _binder.SetEnabled(AngleElement, false);
                    _layoutSelectControl.IsVisible = false;
                    _layoutSelectControl.IsEnabled = true;
                    _directionSelectControl.IsVisible = false;
                    _spacingToggleControl.IsVisible = false;
                    _alignSelectControl.IsVisible = false;
                    _modeToggleControl.IsVisible = true;
                    _stageSelectControl.IsVisible = true;
                    _groupSettings.mode = DimensionSettings.Staged;
                    break;

                // Directional swaps the layout list for the direction and align lists and adds the
                // Extra value.
                case CheckMode.Directional:
                    _binder.SetVisible(Value2Element, true);
                    _binder.SetVisible(Value3Element, true);
                    _binder.SetVisible(Value4Element, true);
                    _binder.SetVisible(Value5Element, true);
                    _binder.SetVisible(Value6Element, true);
                    _binder.SetVisible(Value7Element, false);
                    _binder.SetVisible(CountElement, false);
                    _binder.SetVisible(ExtraElement, true);
                    _layoutSelectControl.IsVisible = false;
                    _layoutSelectControl.IsEnabled = true;
                    _directionSelectControl.IsVisible = true;
                    _spacingToggleControl.IsVisible = false;
                    _alignSelectControl.IsVisible = true;
                    _groupSettings.mode = DimensionSettings.Directional;
                    break;

                // Undefined leaves the direction list, spacing check box and _groupSettings.mode
                // as the last mode set them.
                case CheckMode.Undefined:
                    _binder.SetVisible(Value2Element, false);
                    _binder.SetVisible(Value3Element, false);
                    _binder.SetVisible(Value4Element, false);
                    _binder.SetVisible(Value5Element, false);
                    _binder.SetVisible(Value6Element, false);
                    _binder.SetVisible(Value7Element, false);
                    _binder.SetVisible(CountElement, false);
                    _layoutSelectControl.IsEnabled = false;
                    _layoutSelectControl.SelectedIndex = -1;
                    _alignSelectControl.IsVisible = false;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Runs after ApplyDimension and adjusts what it made visible, based on the layout.
        /// </summary>
        void UpdateLayout()
        {
            // An unset layout is treated as None, so only Even or Mixed count as having columns.
            if (!_mainParameters.LayoutSet)
                _mainParameters.SetLayout(LayoutKind.None);

            CheckMode checkMode = _mainParameters.GetCheckMode();

            // For Single, Double and Triple, Value7 and the spacing check box appear only for Even
            // or Mixed; for example Fixed hides both.
            if (checkMode == CheckMode.Single || checkMode == CheckMode.Triple || checkMode == CheckMode.Double)
            {
                if (_mainParameters.GetLayout() == LayoutKind.Even || _mainParameters.GetLayout() == LayoutKind.Mixed)
                {
                    _binder.SetVisible(Value7Element, true);
                    _spacingToggleControl.IsVisible = true;
                }
                else
                {
                    _binder.SetVisible(Value7Element, false);
                    _spacingToggleControl.IsVisible = false;
                }
            }
            else if (checkMode == CheckMode.Staged)
            {
                _binder.SetVisible(Value7Element, true);
                _spacingToggleControl.IsVisible = false;
            }
            else if (checkMode == CheckMode.Directional)
            {
                _binder.SetVisible(Value7Element, false);
                _spacingToggleControl.IsVisible = false;
            }

            // The preview column count is 1 for Even or Mixed and 0 otherwise, whatever the check
            // mode.
            _groupSettings.columnCount = _mainParameters.GetLayout() != LayoutKind.Even && _mainParameters.GetLayout() != LayoutKind.Mixed ? 0 : 1;
        }

        /// <summary>
        /// Puts in a default Value6 when the pair of check mode and align mode crosses into or out
        /// of Directional mode with Start or End alignment.
        /// </summary>
        void UpdateValue6Defaults()
        {
            bool changed = false;
            AlignMode alignMode = _mainParameters.GetAlignMode();

            if (_mainParameters.GetCheckMode() == CheckMode.Directional)
            {
                // Example: switching from Single into Directional with Start alignment applies the
                // aligned default; staying in Directional and moving from Center to End also
                // applies it.
                if (alignMode == AlignMode.Start || alignMode == AlignMode.End)
                {
                    if (_previousCheckMode != CheckMode.Directional)
                    {
                        _mainParameters.SetValue6(_mainParameters.AlignedValue6Default);
                        changed = true;
                    }
                    else if (_previousAlignMode != AlignMode.Start && _previousAlignMode != AlignMode.End)
                    {
                        _mainParameters.SetValue6(_mainParameters.AlignedValue6Default);
                        changed = true;
                    }
                }
                else if (_previousCheckMode == CheckMode.Directional && (_previousAlignMode == AlignMode.Start || _previousAlignMode == AlignMode.End))
                {
                    _mainParameters.SetValue6(_mainParameters.StandardValue6Default);
                    changed = true;
                }
            }
            else if (_previousCheckMode == CheckMode.Directional)
            {
                if (alignMode == AlignMode.Start || alignMode == AlignMode.End)
                {
                    _mainParameters.SetValue6(_mainParameters.StandardValue6Default);
                    changed = true;
                }
            }

            // When no default was applied, the previous modes are left as the handlers set them.
            if (!changed)
                return;

            // The new default is written straight into the element, and the current modes become
            // the previous ones, so the same crossing does not apply the default twice.
            Value6Element.SetValue((TFlex.Model.Parameter)_mainParameters.GetValue6());
            _previousCheckMode = _mainParameters.GetCheckMode();
            _previousAlignMode = _mainParameters.GetAlignMode();
        }

        /// <summary>
        /// Only First and Second set a direction value; None or no selection (-1) leave the stored
        /// value as it was.
        /// </summary>
        void ApplyDirection()
        {
            switch ((DirectionKind)_directionSelectControl.SelectedIndex)
            {
                case DirectionKind.First:
                    _mainParameters.SetDirectionValue(BendConstants.FirstDirectionValue);
                    break;
                case DirectionKind.Second:
                    _mainParameters.SetDirectionValue(BendConstants.SecondDirectionValue);
                    break;
            }
        }

        /// <summary>
        /// Root grid with one cell holding a two-row content grid: the main grid on top and the
        /// parameter table below.
        /// </summary>
        void CreateControls()
        {
            _rootGrid = new GridControl(StringTable.GetString407(), 1, 1);

            GridControl contentGrid = new GridControl(StringTable.GetString366(), 2, 1);
            contentGrid.SetControl(0, 0, CreateMainGrid());
            contentGrid.SetControl(1, 0, CreateParameterGrid());

            _rootGrid.SetControl(0, 0, contentGrid);
        }

        /// <summary>
        /// The angle starts hidden until a Staged refresh shows it; the count input steps by whole
        /// numbers.
        /// </summary>
        GridControl CreateParameterGrid()
        {
            _binder.SetVisible(AngleElement, false);
            CountElement.GetInputControl().IncrementStep = 1d;

            GridControl parameterGrid = new GridControl(StringTable.GetString327(), 1, 1);
            parameterGrid.SetControl(0, 0, _parameterBinder.GetParameterTable().GetControl());

            return parameterGrid;
        }

        /// <summary>
        /// The preview is created with the group configured by UpdateAnchor and no rows;
        /// OnPreviewLoaded fills it once it loads.
        /// </summary>
        GridControl CreateMainGrid()
        {
            _preview = new PreviewHost(BendLineBuilder.ResolveDocumentPath(_groupSettings.GetName()), _groupSettings.GetGroup(), Array.Empty<DataRow>());
            _preview.AddLoaded(OnPreviewLoaded);

            // Two equal columns: the preview on the left and the controls on the right.
            GridControl mainGrid = new GridControl(StringTable.GetString328(), 1, 2) { WidthRatios = { [0] = 0.5, [1] = 0.5 } };

            _spacingToggleControl = new ToggleControl(StringTable.GetString437(), Resources2.GetString433(), ToggleControlType.CheckBox);

            // Secondary dialogs use a different off text for the mode check box.
            string modeOffText = Resources2.GetString497();
            if (!_isPrimary)
                modeOffText = Resources2.GetString503();

            _dimensionSelectControl = new SelectControl(StringTable.GetString426(), SelectControlMode.ListBox);
            _layoutSelectControl = new SelectControl(StringTable.GetString438(), SelectControlMode.ListBox);
            _stageSelectControl = new SelectControl(StringTable.GetString331(), SelectControlMode.ListBox);
            _alignSelectControl = new SelectControl(StringTable.GetString439(), SelectControlMode.ListBox);
            _modeToggleControl = new ToggleControl(StringTable.GetString330(), modeOffText, ToggleControlType.CheckBox);
            _directionSelectControl = new SelectControl(StringTable.GetString440(), SelectControlMode.ListBox);
            _curveSelectControl = new SelectControl(StringTable.GetString441(), SelectControlMode.ListBox);
            // The curve list is placed in the grid but hidden.
            _curveSelectControl.IsVisible = false;

            mainGrid.SetControl(0, 0, _preview.GetControl());

            // The eight rows of controls must match the row count given here and the loop bound
            // below.
            GridControl controlsGrid = new GridControl(StringTable.GetString329(), 8, 1);
            controlsGrid.SetControl(0, 0, _dimensionSelectControl);
            controlsGrid.SetControl(1, 0, _layoutSelectControl);
            controlsGrid.SetControl(2, 0, _stageSelectControl);
            controlsGrid.SetControl(3, 0, _alignSelectControl);
            controlsGrid.SetControl(4, 0, _spacingToggleControl);
            controlsGrid.SetControl(5, 0, _modeToggleControl);
            controlsGrid.SetControl(6, 0, _directionSelectControl);
            controlsGrid.SetControl(7, 0, _curveSelectControl);

            for (int i = 0; i < 8; ++i)
                controlsGrid.SetAutoHeight(i);

            mainGrid.SetControl(0, 1, controlsGrid);

            return mainGrid;
        }

        /// <summary>
        /// Saves and restores the earlier _isUpdating value instead of clearing it, so a refresh
        /// started during another refresh leaves the outer one suppressed.
        /// </summary>
        internal void RefreshAllControls()
        {
            bool wasUpdating = _isUpdating;
            _isUpdating = true;

            // The order matters: dimension and check mode first, then layout, direction, hints and
            // Value6 defaults, then set, mode and stage visibility, and last the computed row
            // count, Value2 and angle; later steps override the visibility of earlier ones.
            ApplyDimension();
            UpdateLayout();
            ApplyDirection();
            UpdateSpacingHint();
            UpdateValue6Defaults();
            UpdateSetVisibility();
            RefreshModeControls();
            UpdateStage();
            UpdateRowCount();
            UpdateValue2();
            UpdateAngle();

            // Selections are written only into enabled lists, so a disabled list keeps what the
            // visibility steps gave it.
            if (_dimensionSelectControl.IsEnabled)
            {
                // The dimension item is found by value, since item positions differ between the
                // primary and secondary lists.
                if (_mainParameters.DimensionSet)
                    _dimensionSelectControl.SelectedItem = _dimensionSelectControl.Items[FindItemIndex(_dimensionSelectControl.Items, _mainParameters.GetDimension())];
                else
                    _dimensionSelectControl.SelectedIndex = -1;
            }

            if (_alignSelectControl.IsEnabled)
                _alignSelectControl.SelectedIndex = !_mainParameters.AlignModeSet ? -1 : (int)_mainParameters.GetAlignMode();

            if (_layoutSelectControl.IsEnabled)
            {
                if (_mainParameters.LayoutSet)
                    _layoutSelectControl.SelectedItem = _layoutSelectControl.Items[FindItemIndex(_layoutSelectControl.Items, _mainParameters.GetLayout())];
                else
                    _layoutSelectControl.SelectedIndex = -1;
            }

            if (_stageSelectControl.IsEnabled)
                _stageSelectControl.SelectedIndex = !_secondSet.StageSet || _secondSet.GetStage() == StageKind.None ? -1 : (int)_secondSet.GetStage();

            if (_directionSelectControl.IsEnabled)
                _directionSelectControl.SelectedIndex = !_mainParameters.DirectionSet ? -1 : (int)_mainParameters.GetDirection();

            if (_curveSelectControl.IsEnabled)
                _curveSelectControl.SelectedIndex = (int)_mainParameters.GetCurve();

            // Values are pushed only into visible elements; each one shows its stored value when
            // marked set and is reset otherwise.
            if (Value1Element.IsVisible())
            {
                if (_mainParameters.Value1Set)
                    BindingHelper.SetValue(Value1Element, (TFlex.Model.Parameter)_mainParameters.GetValue1());
                else
                    BindingHelper.ResetValue(Value1Element);
            }

            // In Staged mode at the Middle stage Value2 holds the value UpdateValue2 just
            // computed, so the stored one must not overwrite it.
            if (Value2Element.IsVisible() && !(_mainParameters.GetCheckMode() == CheckMode.Staged && _secondSet.GetStage() == StageKind.Middle))
            {
                if (_mainParameters.Value2Set)
                    BindingHelper.SetValue(Value2Element, (TFlex.Model.Parameter)_mainParameters.GetValue2());
                else
                    BindingHelper.ResetValue(Value2Element);
            }

            if (Value3Element.IsVisible())
            {
                if (_mainParameters.Value3Set)
                    BindingHelper.SetValue(Value3Element, (TFlex.Model.Parameter)_mainParameters.GetValue3());
                else
                    BindingHelper.ResetValue(Value3Element);
            }

            if (Value4Element.IsVisible())
            {
                if (_mainParameters.Value4Set)
                    BindingHelper.SetValue(Value4Element, (TFlex.Model.Parameter)_mainParameters.GetValue4());
                else
                    BindingHelper.ResetValue(Value4Element);
            }

            if (Value5Element.IsVisible())
            {
                if (_mainParameters.Value5Set)
                    BindingHelper.SetValue(Value5Element, (TFlex.Model.Parameter)_mainParameters.GetValue5());
                else
                    BindingHelper.ResetValue(Value5Element);
            }

            if (Value6Element.IsVisible())
            {
                if (_mainParameters.Value6Set)
                    BindingHelper.SetValue(Value6Element, (TFlex.Model.Parameter)_mainParameters.GetValue6());
                else
                    BindingHelper.ResetValue(Value6Element);
            }

            if (Value7Element.IsVisible())
            {
                if (_mainParameters.Value7Set)
                    BindingHelper.SetValue(Value7Element, (TFlex.Model.Parameter)_mainParameters.GetValue7());
                else
                    BindingHelper.ResetValue(Value7Element);
            }

            if (LowerElement.IsVisible())
            {
                if (_firstSet.LowerSet)
                    BindingHelper.SetValue(LowerElement, (TFlex.Model.Parameter)_firstSet.GetLower());
                else
                    BindingHelper.ResetValue(LowerElement);
            }

            if (UpperElement.IsVisible())
            {
                if (_firstSet.UpperSet)
                    BindingHelper.SetValue(UpperElement, (TFlex.Model.Parameter)_firstSet.GetUpper());
                else
                    BindingHelper.ResetValue(UpperElement);
            }

            if (WidthElement.IsVisible())
            {
                if (_secondSet.WidthSet)
                    BindingHelper.SetValue(WidthElement, (TFlex.Model.Parameter)_secondSet.GetWidth());
                else
                    BindingHelper.ResetValue(WidthElement);
            }

            if (LengthElement.IsVisible())
            {
                if (_secondSet.LengthSet)
                    BindingHelper.SetValue(LengthElement, (TFlex.Model.Parameter)_secondSet.GetLength());
                else
                    BindingHelper.ResetValue(LengthElement);
            }

            // The count shows RowCount, which UpdateRowCount has just recomputed, and appears only
            // once Value7 is marked set.
            if (CountElement.IsVisible())
            {
                if (_mainParameters.Value7Set)
                    BindingHelper.SetValue(CountElement, (TFlex.Model.Parameter)_mainParameters.RowCount);
                else
                    BindingHelper.ResetValue(CountElement);
            }

            // The angle is reset only when its element is enabled and the connector is not manual.
            if (AngleElement.IsEnabled() && !_mainParameters.Connector.IsManual)
                BindingHelper.ResetValue(AngleElement);

            // Spacing 1 checks the box and 0 clears it; an unset spacing shows Indeterminate; a
            // set value other than 0 or 1 leaves the box as it was.
            if (_spacingToggleControl.IsEnabled)
            {
                if (_mainParameters.SpacingSet)
                {
                    if (_mainParameters.GetSpacing() == 1)
                        _spacingToggleControl.CheckState = CheckState.Checked;
                    else if (_mainParameters.GetSpacing() == 0)
                        _spacingToggleControl.CheckState = CheckState.Unchecked;
                }
                else
                {
                    _spacingToggleControl.CheckState = CheckState.Indeterminate;
                }
            }

            // A disabled mode check box always shows Unchecked, as in read-only Staged mode or
            // outside Staged mode.
            if (!_modeToggleControl.IsEnabled)
            {
                _modeToggleControl.CheckState = CheckState.Unchecked;
            }
            else if (!_secondSet.ModeSet)
            {
                _modeToggleControl.CheckState = CheckState.Indeterminate;
            }
            else
            {
                ModeKind mode = _secondSet.GetMode();
                // On maps to Checked, Off to Unchecked, and any other mode to Indeterminate.
                _modeToggleControl.CheckState = mode == ModeKind.On ? CheckState.Checked : mode == ModeKind.Off ? CheckState.Unchecked : CheckState.Indeterminate;
            }

            if (ExtraElement.IsVisible())
            {
                if (_mainParameters.ExtraSet)
                    BindingHelper.SetValue(ExtraElement, (TFlex.Model.Parameter)_mainParameters.GetExtra());
                else
                    BindingHelper.ResetValue(ExtraElement);
            }

            // Rebuilds the preview from the state gathered above before the suppression flag is
            // restored.
            UpdatePreview();

            _isUpdating = wasUpdating;
        }

        /// <summary>
        /// In Staged mode the angle comes from the connector key and size when ConnectorLookup
        /// knows the key, otherwise a hint is shown; other modes clear the element.
        /// </summary>
        void UpdateAngle()
        {
            if (_mainParameters.GetCheckMode() == CheckMode.Staged)
            {
                if (ConnectorLookup.Contains(_mainParameters.Connector.Key))
                    BindingHelper.SetValue(AngleElement, (TFlex.Model.Parameter)AngleHelper.FromConnector(_mainParameters.Connector.Key, _mainParameters.Connector.GetSize()));
                else
                    BindingHelper.SetHint(AngleElement, StringTable.GetString442());

                return;
            }

            BindingHelper.Clear(AngleElement);
        }

        /// <summary>
        /// Only for the Middle stage of Staged mode: Value2 is computed as the offset with zero
        /// extra plus half the base value, for example offset 10 and base 40 give 30.
        /// </summary>
        void UpdateValue2()
        {
            if (_mainParameters.GetCheckMode() != CheckMode.Staged || _secondSet.GetStage() != StageKind.Middle)
                return;

            BindingHelper.SetValue(Value2Element, (TFlex.Model.Parameter)(BendLineBuilder.ComputeOffset(_mainParameters, _firstSet, _secondSet, 0d, _isPrimary) + BendLineBuilder.GetBaseValue(_mainParameters, _secondSet) / 2d));
        }

        /// <summary>
        /// Runs on every refresh, so any row count typed earlier is replaced by the value
        /// BendLineBuilder calculates.
        /// </summary>
        void UpdateRowCount()
        {
            _mainParameters.RowCount = BendLineBuilder.CalculateRowCount(_mainParameters, _firstSet, _secondSet, _isPrimary);
        }

        /// <summary>
        /// Staged mode only; it adjusts Value2, Value3 and the Value7 hint for the chosen stage.
        /// </summary>
        void UpdateStage()
        {
            if (_mainParameters.GetCheckMode() != CheckMode.Staged)
                return;

            switch (_secondSet.GetStage())
            {
                // First and None show both values and pick the Value7 hint from the last edit.
                case StageKind.First:
                case StageKind.None:
                    _binder.SetVisible(Value2Element, true);
                    _binder.SetVisible(Value3Element, true);
                    UpdateValue7Hint();
                    break;

                // Middle shows Value2 disabled because UpdateValue2 computes it, and fixes the
                // Value7 hint.
                case StageKind.Middle:
                    _binder.SetVisible(Value2Element, true);
                    _binder.SetEnabled(Value2Element, false);
                    _binder.SetVisible(Value3Element, true);
                    BindingHelper.SetHint(Value7Element, Resources2.GetString406());
                    break;

                // Last hides Value2 and Value3.
                case StageKind.Last:
                    _binder.SetVisible(Value2Element, false);
                    _binder.SetVisible(Value3Element, false);
                    UpdateValue7Hint();
                    break;
            }
        }

        void RefreshModeControls()
        {
            UpdateModeControls();
        }

        /// <summary>
        /// Sets the stage list, mode check box, width and length for the check mode and read-only
        /// state, then rebuilds the preview.
        /// </summary>
        void UpdateModeControls()
        {
            if (_mainParameters.GetCheckMode() == CheckMode.Staged)
            {
                _stageSelectControl.IsVisible = true;
                _stageSelectControl.IsEnabled = true;

                // While editable, width and length appear only when the mode is On, and the
                // preview uses its second row set.
                if (!_isReadOnly)
                {
                    _modeToggleControl.IsVisible = true;
                    _modeToggleControl.IsEnabled = true;
                    _modeToggleControl.HintText = StringTable.GetString0();

                    if (_secondSet.GetMode() == ModeKind.On)
                    {
                        _groupSettings.primaryIndex = 1;
                        _binder.SetVisible(WidthElement, true);
                        _binder.SetVisible(LengthElement, true);
                    }
                    else
                    {
                        _groupSettings.primaryIndex = 0;
                        _binder.SetVisible(WidthElement, false);
                        _binder.SetVisible(LengthElement, false);
                    }
                }
                else
                {
                    // Read-only keeps the check box visible but disabled with a hint chosen for
                    // primary or secondary, and hides width and length.
                    _modeToggleControl.IsVisible = true;
                    _modeToggleControl.IsEnabled = false;

                    if (_isPrimary)
                        _modeToggleControl.HintText = Resources2.GetString498();
                    else
                        _modeToggleControl.HintText = Resources2.GetString504();

                    _groupSettings.primaryIndex = 0;
                    _binder.SetVisible(WidthElement, false);
                    _binder.SetVisible(LengthElement, false);
                }
            }
            else
            {
                // Outside Staged mode the stage list, mode check box, width and length are all
                // hidden.
                _modeToggleControl.IsVisible = false;
                _modeToggleControl.IsEnabled = false;
                _stageSelectControl.IsEnabled = false;
                _stageSelectControl.IsVisible = false;
                _groupSettings.primaryIndex = 0;
                _binder.SetVisible(WidthElement, false);
                _binder.SetVisible(LengthElement, false);
            }

            UpdatePreview();
        }

        /// <summary>
        /// Static wrapper that forwards to BendLineBuilder with the offset and primary flag.
        /// </summary>
        static double ComputeSpacing(BendParameters mainParameters, ThresholdSetting firstSet, BendFlangeInfo secondSet, double offset, bool isPrimary)
        {
            return BendLineBuilder.ComputeSpacingWithState(mainParameters, firstSet, secondSet, offset, isPrimary);
        }

        /// <summary>
        /// Both overloads look an enum value up among the list items by its int value, so they work
        /// whatever the item order.
        /// </summary>
        int FindItemIndex(Collection<SelectControlItem> items, DimensionSettings value)
        {
            return ItemIndexLookup<int>.IndexOf(items, (int)value);
        }

        int FindItemIndex(Collection<SelectControlItem> items, LayoutKind value)
        {
            return ItemIndexLookup<int>.IndexOf(items, (int)value);
        }

        /// <summary>
        /// primaryIndex is recomputed here on each call, overriding the values the handlers wrote.
        /// </summary>
        void UpdatePreview()
        {
            _groupSettings.primaryIndex = 0;

            // Only Staged mode, not read-only and with a mode other than Off, selects the second
            // row set; for example mode None while editable gives index 1.
            if (_mainParameters.GetCheckMode() == CheckMode.Staged)
                _groupSettings.primaryIndex = _secondSet.GetMode() == ModeKind.Off || _isReadOnly ? 0 : 1;

            // The stage is copied on every call, overwriting the index OnStageChanged stored.
            _groupSettings.secondaryIndex = (int)_secondSet.GetStage();

            List<DataRow> rows;

            // The two row sets differ in the keys for mode, columns, spacing and both indexes; the
            // comment, offset and anchor keys are the same in both.
            if (_groupSettings.primaryIndex == 0)
            {
                rows = new List<DataRow>
                {
                    new DataRow(StringTable.GetString443(), (int)_groupSettings.mode),
                    new DataRow(StringTable.GetString444(), _groupSettings.columnCount),
                    new DataRow(StringTable.GetString332(), _groupSettings.comment),
                    new DataRow(StringTable.GetString445(), _groupSettings.spacing),
                    new DataRow(StringTable.GetString333(), _groupSettings.offset),
                    new DataRow(StringTable.GetString446(), _groupSettings.primaryIndex),
                    new DataRow(StringTable.GetString447(), _groupSettings.secondaryIndex),
                    new DataRow(StringTable.GetString448(), _groupSettings.anchor)
                };
            }
            else
            {
                rows = new List<DataRow>
                {
                    new DataRow(StringTable.GetString449(), (int)_groupSettings.mode),
                    new DataRow(StringTable.GetString450(), _groupSettings.columnCount),
                    new DataRow(StringTable.GetString332(), _groupSettings.comment),
                    new DataRow(StringTable.GetString451(), _groupSettings.spacing),
                    new DataRow(StringTable.GetString333(), _groupSettings.offset),
                    new DataRow(StringTable.GetString452(), _groupSettings.primaryIndex),
                    new DataRow(StringTable.GetString453(), _groupSettings.secondaryIndex),
                    new DataRow(StringTable.GetString448(), _groupSettings.anchor)
                };
            }

            // A new data source is built on every call from the current group and rows.
            _preview.Update(new DataSource(_groupSettings.GetGroup(), rows.ToArray()));
        }

        #endregion
    }
}
