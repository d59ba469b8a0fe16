/*
 * Builds a settings panel with a preview host, five group selects, a check box and eleven numeric
 * fields, and keeps these controls in step with a SettingsProfile (options) and a ModelSettings
 * (document). User edits flow one way: each handler writes the chosen value and its "...Set" flag
 * into options or document. Select and toggle changes then call RefreshView, and field commits
 * call it too. RefreshView flows the other way: it recomputes which fields are enabled, derives
 * the preview indices, pushes stored values back into the enabled controls and redraws the
 * preview. The shared updating flag is raised during that pass so the programmatic writes are not
 * fed back into options or document, and Changed or Applied tells subscribers when the user has
 * altered something.
 */
using App.Fragments.Railings;
using System;
using System.Collections.Generic;
using System.Threading;
using A;
using a;
using App.Fragments;
using App.Text.Railings;
using H;
using m;
using TFlex;
using TFlex.Dialogs;
using TFlex.Model;
using ArcKind = Gui.BendConstants.ArcKind;
using BorderKind = Gui.BendConstants.BorderKind;
using HorizontalAlign = Gui.BendConstants.HorizontalAlign;
using LineKind = Gui.BendConstants.LineKind;
using ProfileKind = Gui.BendConstants.ProfileKind;

namespace ParameterDialogs.Railings
{
    public class ParameterEditor
    {
        /// <summary>
        /// Root control handed to the host. BuildLayout creates it, and GetVisible and SetVisible
        /// act on whatever grid is stored here.
        /// </summary>
        private GridControl contentGrid;
        /// <summary>
        /// Reentrancy guard. While it is true, every change handler and both Raise methods return
        /// at once, so selections and values written by RefreshView are not taken as user input.
        /// RefreshView and UpdateFieldsByLineKind save and restore the prior value, so a nested
        /// pass cannot clear it early.
        /// </summary>
        private bool updating;
        /// <summary>
        /// Receives the Has... flags, the height code and the origin. UpdateFieldsByOrigin,
        /// UpdateArcIndex and UpdateLineIndex read its origin to choose field states and preview
        /// indices.
        /// </summary>
        private ModelSettings document;
        /// <summary>
        /// Holds the chosen kinds and numeric values. Each has a matching ...Set flag, which
        /// RefreshView and UpdateSelectedPosition use to tell a given value from an absent one.
        /// </summary>
        private SettingsProfile options;
        /// <summary>
        /// Scratch state for the preview: five indices, the hint text, the selected position and
        /// the scale, all gathered by UpdatePreview. It also supplies the key text and tooltip used
        /// when the preview host is created.
        /// </summary>
        private TooltipSettings tooltipSettings;

        /// <summary>
        /// The call order matters. The binder must exist before BuildLayout, because
        /// BuildFieldsGrid calls binder.CreateRow. BuildLayout creates every select and field that
        /// FillSelectItems and SubscribeEvents touch. Items are filled before any handler is
        /// attached, so filling cannot write into options or document.
        /// </summary>
        public ParameterEditor(ModelSettings document, SettingsProfile options)
        {
            tooltipSettings = new TooltipSettings();
            this.document = document;
            this.options = options;
            // The three callbacks route focus, leave and commit notifications from the bound
            // fields to OnFieldFocused, OnFieldLeft and OnFieldCommitted.
            binder = new ValueBinder(new EventHandler(OnFieldFocused), new EventHandler(OnFieldLeft), new EventHandler(OnFieldCommitted));
            BuildLayout();
            FillSelectItems();
            SubscribeEvents();
        }

        #region live services

        /// <summary>
        /// Creates the field rows, switches fields on and off, and reads their current values for
        /// the value-changed handlers.
        /// </summary>
        private ValueBinder binder;

        #endregion

        #region widgets

        public GridControl GetContentGrid()
        {
            return contentGrid;
        }
        /// <summary>
        /// Replaces only the stored reference. Nothing is rebuilt or rewired, and GetVisible and
        /// SetVisible act on the new grid afterwards.
        /// </summary>
        public void SetContentGrid(GridControl o)
        {
            contentGrid = o;
        }

        public SettingsProfile GetOptions()
        {
            return options;
        }
        /// <summary>
        /// Swaps the profile that handlers write into and RefreshView reads from. RefreshView is
        /// not called here, so the controls keep showing the old values until the next refresh.
        /// </summary>
        public void SetOptions(SettingsProfile o)
        {
            options = o;
        }

        public ModelSettings GetDocument()
        {
            return document;
        }
        /// <summary>
        /// Swaps the target for the Has... flags, height and origin without refreshing.
        /// UpdateFieldsByOrigin reads the new origin only on the next RefreshView.
        /// </summary>
        public void SetDocument(ModelSettings o)
        {
            document = o;
        }


        #endregion

        #region dialog api

        /// <summary>
        /// The handlers and RefreshView cast each select's SelectedIndex straight to an enum value,
        /// and back. The item order from FillSelectItems must therefore match the enum order, and
        /// index -1 means nothing is selected.
        /// </summary>
        private SelectControl horizontalAlignSelect;

        private SelectControl profileKindSelect;

        private SelectControl borderKindSelect;

        private SelectControl lineKindSelect;

        private SelectControl arcKindSelect;

        /// <summary>
        /// Each numeric field is assigned through the out argument of a CreateRow call in
        /// BuildFieldsGrid. SubscribeEvents wires it to a handler that writes one options value.
        /// </summary>
        private BindableElement leftMarginField;

        private BindableElement rightMarginField;

        private BindableElement topMarginField;

        private BindableElement bottomMarginField;

        private BindableElement maxWidthField;

        private BindableElement minWidthField;

        private BindableElement maxHeightField;

        private BindableElement paddingField;

        private BindableElement spacingField;

        private BindableElement gapField;

        private BindableElement indentField;

        /// <summary>
        /// A check box whose state maps to document height codes: Checked is 0, UnChecked is 1, and
        /// any other state is 2. RefreshView maps the codes back.
        /// </summary>
        private ToggleControl heightToggle;

        /// <summary>
        /// Initial values, all 0.0, passed to CreateRow for the matching rows. The readonly fields
        /// keep the same Parameter instance for the editor's lifetime.
        /// </summary>
        private readonly Parameter leftMarginParameter = new Parameter(0.0);

        private readonly Parameter topMarginParameter = new Parameter(0.0);

        private readonly Parameter maxWidthParameter = new Parameter(0.0);

        private readonly Parameter maxHeightParameter = new Parameter(0.0);

        private readonly Parameter spacingParameter = new Parameter(0.0);

        private readonly Parameter indentParameter = new Parameter(0.0);

        private readonly Parameter rightMarginParameter = new Parameter(0.0);

        private readonly Parameter bottomMarginParameter = new Parameter(0.0);

        private readonly Parameter minWidthParameter = new Parameter(0.0);

        private readonly Parameter paddingParameter = new Parameter(0.0);

        private readonly Parameter gapParameter = new Parameter(0.0);

        /// <summary>
        /// Created in BuildPreviewGrid, refilled by UpdatePreview and disposed by ReleasePreview.
        /// </summary>
        private PreviewHost preview;

        /// <summary>
        /// Lays out the eleven field rows in one column. The count passed at construction equals
        /// the number of rows added.
        /// </summary>
        private ControlGroup fieldGroup;

        /// <summary>
        /// Invocation list behind Changed. It is null when nobody subscribes, and RaiseChanged
        /// checks for that.
        /// </summary>
        private EventHandler changedHandler;

        /// <summary>
        /// Invocation list behind Applied, checked for null in RaiseApplied.
        /// </summary>
        private EventHandler appliedHandler;

        /// <summary>
        /// Gap and indent fields. Focusing one of them sets the hint text but skips the preview
        /// redraw that other fields get on focus.
        /// </summary>
        private List<BindableElement> deferredFields;
        /// <summary>
        /// A lock-free event add. The delegate is combined and swapped in only if the field still
        /// holds the value that was read; if another thread changed it in between, the loop retries
        /// with the new value. The other three accessors follow the same pattern.
        /// </summary>
        /// <summary>The editor's two notifications as events, over the accessors below (as the presenters subscribe to them).</summary>
        public event EventHandler Changed { add => AddChanged(value); remove => RemoveChanged(value); }

        /// <summary>
        /// Raised by RaiseApplied, which runs only after a bound field commits. Changed, by
        /// contrast, comes from the select and toggle handlers, and plain value edits raise
        /// neither.
        /// </summary>
        public event EventHandler Applied { add => AddApplied(value); remove => RemoveApplied(value); }

        /// <summary>
        /// When no handler is stored yet, Delegate.Combine with a null first argument yields o
        /// itself.
        /// </summary>
        public void AddChanged(EventHandler o)
        {
            EventHandler p = changedHandler;
            EventHandler q;
            do
            {
                q = p;
                EventHandler r = (EventHandler)Delegate.Combine(q, o);
                p = Interlocked.CompareExchange(ref changedHandler, r, q);
            }
            while (p != q);
        }
        /// <summary>
        /// Delegate.Remove drops the last matching entry and returns the list unchanged if o is
        /// absent. Removing the only handler leaves null, which RaiseChanged treats as having no
        /// subscribers.
        /// </summary>
        public void RemoveChanged(EventHandler o)
        {
            EventHandler p = changedHandler;
            EventHandler q;
            do
            {
                q = p;
                EventHandler r = (EventHandler)Delegate.Remove(q, o);
                p = Interlocked.CompareExchange(ref changedHandler, r, q);
            }
            while (p != q);
        }
        /// <summary>
        /// Same combine step as AddChanged, applied to the Applied list.
        /// </summary>
        public void AddApplied(EventHandler o)
        {
            EventHandler p = appliedHandler;
            EventHandler q;
            do
            {
                q = p;
                EventHandler r = (EventHandler)Delegate.Combine(q, o);
                p = Interlocked.CompareExchange(ref appliedHandler, r, q);
            }
            while (p != q);
        }
        /// <summary>
        /// Same removal step as RemoveChanged. An empty result leaves appliedHandler null, so
        /// RaiseApplied does nothing.
        /// </summary>
        public void RemoveApplied(EventHandler o)
        {
            EventHandler p = appliedHandler;
            EventHandler q;
            do
            {
                q = p;
                EventHandler r = (EventHandler)Delegate.Remove(q, o);
                p = Interlocked.CompareExchange(ref appliedHandler, r, q);
            }
            while (p != q);
        }

        /// <summary>
        /// Fills each select from its constant list. The resulting item positions define the
        /// index-to-enum casts used by the selection handlers and RefreshView.
        /// </summary>
        private void FillSelectItems()
        {
            BindingHelper.FillItems(horizontalAlignSelect.Items, Gui.BendConstants.HorizontalAlignItems);
            BindingHelper.FillItems(profileKindSelect.Items, Gui.BendConstants.ProfileKindItems);
            BindingHelper.FillItems(borderKindSelect.Items, Gui.BendConstants.BorderKindItems);
            BindingHelper.FillItems(lineKindSelect.Items, Gui.BendConstants.LineKindItems);
            BindingHelper.FillItems(arcKindSelect.Items, Gui.BendConstants.ArcKindItems);
        }

        /// <summary>
        /// Suppressed while updating, so a refresh in progress never reports Applied. The sender is
        /// the control passed in, not the editor.
        /// </summary>
        private void RaiseApplied(BaseControl o)
        {
            if (updating)
            {
                return;
            }
            if (appliedHandler == null)
            {
                return;
            }
            appliedHandler(o, new EventArgs());
        }

        /// <summary>
        /// Suppressed while updating. The sender is the select or toggle that changed, letting
        /// subscribers tell the sources apart.
        /// </summary>
        private void RaiseChanged(BaseControl o)
        {
            if (updating)
            {
                return;
            }
            if (changedHandler == null)
            {
                return;
            }
            changedHandler(o, new EventArgs());
        }

        /// <summary>
        /// Attaches one handler per control. Every handler first checks updating, so these
        /// subscriptions stay quiet while RefreshView writes to the same controls.
        /// </summary>
        private void SubscribeEvents()
        {
            horizontalAlignSelect.SelectedItemChanged += OnHorizontalAlignChanged;
            profileKindSelect.SelectedItemChanged += OnProfileKindChanged;
            borderKindSelect.SelectedItemChanged += OnBorderKindChanged;
            lineKindSelect.SelectedItemChanged += OnLineKindChanged;
            arcKindSelect.SelectedItemChanged += OnArcKindChanged;
            heightToggle.CheckedChanged += OnToggleChanged;
            leftMarginField.AddValueChanged(new EventHandler<ValueChangedEventArgs>(OnLeftMarginChanged));
            rightMarginField.AddValueChanged(new EventHandler<ValueChangedEventArgs>(OnRightMarginChanged));
            topMarginField.AddValueChanged(new EventHandler<ValueChangedEventArgs>(OnTopMarginChanged));
            bottomMarginField.AddValueChanged(new EventHandler<ValueChangedEventArgs>(OnBottomMarginChanged));
            maxWidthField.AddValueChanged(new EventHandler<ValueChangedEventArgs>(OnMaxWidthChanged));
            minWidthField.AddValueChanged(new EventHandler<ValueChangedEventArgs>(OnMinWidthChanged));
            maxHeightField.AddValueChanged(new EventHandler<ValueChangedEventArgs>(OnMaxHeightChanged));
            paddingField.AddValueChanged(new EventHandler<ValueChangedEventArgs>(OnPaddingChanged));
            spacingField.AddValueChanged(new EventHandler<ValueChangedEventArgs>(OnSpacingChanged));
            gapField.AddValueChanged(new EventHandler<ValueChangedEventArgs>(OnGapChanged));
            indentField.AddValueChanged(new EventHandler<ValueChangedEventArgs>(OnIndentChanged));
        }

        /// <summary>
        /// Hint text comes from the NamedValue tag that BuildFieldsGrid attaches to each row. A
        /// missing tag, or one of another type, gives an empty string rather than null. Senders
        /// that are not BindableElement only clear the text and do not redraw.
        /// </summary>
        private void OnFieldFocused(object o, EventArgs p)
        {
            tooltipSettings.ClearText();
            BindableElement field = o as BindableElement;
            if (field != null)
            {
                string text = (field.GetTag() as NamedValue)?.GetText();
                tooltipSettings.text = (text ?? string.Empty);
                if (!deferredFields.Contains(field))
                {
                    // Skipped for gap and indent, so focusing those two leaves the preview as it
                    // was.
                    UpdatePreview();
                }
            }
        }

        /// <summary>
        /// The preview is redrawn with the cleared hint before the field commits its value.
        /// </summary>
        private void OnFieldLeft(object o, EventArgs p)
        {
            tooltipSettings.ClearText();
            UpdatePreview();
            BindableElement field = o as BindableElement;
            if (field != null)
            {
                field.Commit();
            }
        }

        /// <summary>
        /// Ignored while updating. Otherwise RefreshView re-derives enabled states and values, and
        /// then Applied is raised with the field's underlying control as sender. RefreshView
        /// restores updating before returning, so that RaiseApplied call is not suppressed.
        /// </summary>
        private void OnFieldCommitted(object o, EventArgs p)
        {
            if (updating)
            {
                return;
            }
            BindableElement field = o as BindableElement;
            if (field != null)
            {
                RefreshView();
                RaiseApplied(field.GetControl());
            }
        }

        /// <summary>
        /// Sets the flag before the value, so RefreshView will later show the stored value instead
        /// of clearing the field. No handler here resets a flag to false. These handlers also
        /// neither refresh nor raise events; notification waits for the commit path.
        /// </summary>
        private void OnIndentChanged(object o, ValueChangedEventArgs p)
        {
            if (updating)
            {
                return;
            }
            options.IndentSet = true;
            options.SetIndent(binder.GetValue(indentField));
        }

        /// <summary>
        /// Same pattern as the indent handler: mark gap as given, then store the field's current
        /// value.
        /// </summary>
        private void OnGapChanged(object o, ValueChangedEventArgs p)
        {
            if (updating)
            {
                return;
            }
            options.GapSet = true;
            options.SetGap(binder.GetValue(gapField));
        }

        /// <summary>
        /// Marks spacing as given and stores the value. RefreshView shows it only while the spacing
        /// field is enabled.
        /// </summary>
        private void OnSpacingChanged(object o, ValueChangedEventArgs p)
        {
            if (updating)
            {
                return;
            }
            options.SpacingSet = true;
            options.SetSpacing(binder.GetValue(spacingField));
        }

        /// <summary>
        /// Marks padding as given and stores the value read through the binder.
        /// </summary>
        private void OnPaddingChanged(object o, ValueChangedEventArgs p)
        {
            if (updating)
            {
                return;
            }
            options.PaddingSet = true;
            options.SetPadding(binder.GetValue(paddingField));
        }

        /// <summary>
        /// Marks max height as given and stores the value. A later origin change may still disable
        /// and reset the field.
        /// </summary>
        private void OnMaxHeightChanged(object o, ValueChangedEventArgs p)
        {
            if (updating)
            {
                return;
            }
            options.MaxHeightSet = true;
            options.SetMaxHeight(binder.GetValue(maxHeightField));
        }

        /// <summary>
        /// Marks min width as given and stores the value read from the field.
        /// </summary>
        private void OnMinWidthChanged(object o, ValueChangedEventArgs p)
        {
            if (updating)
            {
                return;
            }
            options.MinWidthSet = true;
            options.SetMinWidth(binder.GetValue(minWidthField));
        }

        /// <summary>
        /// Marks max width as given and stores the value read from the field.
        /// </summary>
        private void OnMaxWidthChanged(object o, ValueChangedEventArgs p)
        {
            if (updating)
            {
                return;
            }
            options.MaxWidthSet = true;
            options.SetMaxWidth(binder.GetValue(maxWidthField));
        }

        /// <summary>
        /// Marks bottom margin as given and stores the value read from the field.
        /// </summary>
        private void OnBottomMarginChanged(object o, ValueChangedEventArgs p)
        {
            if (updating)
            {
                return;
            }
            options.BottomMarginSet = true;
            options.SetBottomMargin(binder.GetValue(bottomMarginField));
        }

        /// <summary>
        /// Marks top margin as given and stores the value read from the field.
        /// </summary>
        private void OnTopMarginChanged(object o, ValueChangedEventArgs p)
        {
            if (updating)
            {
                return;
            }
            options.TopMarginSet = true;
            options.SetTopMargin(binder.GetValue(topMarginField));
        }

        /// <summary>
        /// Marks right margin as given and stores the value read from the field.
        /// </summary>
        private void OnRightMarginChanged(object o, ValueChangedEventArgs p)
        {
            if (updating)
            {
                return;
            }
            options.RightMarginSet = true;
            options.SetRightMargin(binder.GetValue(rightMarginField));
        }

        /// <summary>
        /// Marks left margin as given and stores the value read from the field.
        /// </summary>
        private void OnLeftMarginChanged(object o, ValueChangedEventArgs p)
        {
            if (updating)
            {
                return;
            }
            options.LeftMarginSet = true;
            options.SetLeftMargin(binder.GetValue(leftMarginField));
        }

        /// <summary>
        /// Any change marks height as present and starts from code 2, which is kept for any state
        /// other than Checked or UnChecked. For example, Checked stores 0, and RefreshView turns 0
        /// back into Checked. The preview is redrawn and Changed raised, but RefreshView is not
        /// run.
        /// </summary>
        private void OnToggleChanged(object o, CheckedChangedEventArgs p)
        {
            if (updating)
            {
                return;
            }
            document.SetHeight(2);
            document.HasHeight = true;
            if (heightToggle.CheckState == CheckState.Checked)
            {
                document.SetHeight(0);
            }
            else
            {
                if (heightToggle.CheckState == CheckState.UnChecked)
                {
                    document.SetHeight(1);
                }
            }
            UpdatePreview();
            RaiseChanged(heightToggle);
        }

        /// <summary>
        /// A real selection is cast to HorizontalAlign; for example, index 2 becomes
        /// (HorizontalAlign)2. The handler stores the value and marks it given, sets the document's
        /// pitch and offset-X flags, syncs, then refreshes and redraws, and finally raises Changed.
        /// </summary>
        private void OnHorizontalAlignChanged(object o, SelectControlItemChangedEventArgs p)
        {
            if (updating)
            {
                return;
            }
            if (horizontalAlignSelect.SelectedIndex != -1)
            {
                options.SetHorizontalAlign((HorizontalAlign)horizontalAlignSelect.SelectedIndex);
                options.HorizontalAlignSet = true;
                document.HasPitch = true;
                document.HasOffsetX = true;
                SyncHorizontalAlign();
                tooltipSettings.ClearText();
                RefreshView();
                UpdatePreview();
                RaiseChanged(horizontalAlignSelect);
                return;
            }
            // A cleared selection (index -1) unsets the flags and resets both the options value
            // and the document origin to None. It returns without refreshing or raising Changed.
            options.HorizontalAlignSet = false;
            document.HasPitch = false;
            document.HasOffsetX = false;
            options.SetHorizontalAlign(HorizontalAlign.None);
            document.SetOrigin(HorizontalAlign.None);
        }

        /// <summary>
        /// Maps the alignment to the first preview index: Left gives 1, Right gives 2, Center gives
        /// 0. Any other value leaves firstIndex as it was, with no reset.
        /// </summary>
        private void UpdateHorizontalAlignIndex()
        {
            switch (options.GetHorizontalAlign())
            {
                case HorizontalAlign.Left:
                    {
                        tooltipSettings.firstIndex = 1;
                        return;
                    }
                case HorizontalAlign.Right:
                    {
                        tooltipSettings.firstIndex = 2;
                        return;
                    }
                case HorizontalAlign.Center:
                    {
                        tooltipSettings.firstIndex = 0;
                        return;
                    }
                default:
                    {
                        return;
                    }
            }
        }

        /// <summary>
        /// Hands options and document to BendLineBuilder.SyncPrimaryFlag. Its only caller runs it
        /// after the new alignment is stored in options and before RefreshView reads the document
        /// origin.
        /// </summary>
        private void SyncHorizontalAlign()
        {
            BendLineBuilder.SyncPrimaryFlag(options, document);
        }

        /// <summary>
        /// Enabled states are keyed on the document origin, not on options. Left and Right first
        /// enable broadly and then let the profile, arc and line rules narrow the set. Center
        /// disables all fields except left margin and clears three selects. Other origins set a
        /// partial pattern and leave left margin and the selects untouched.
        /// </summary>
        private void UpdateFieldsByOrigin()
        {
            switch (document.GetOrigin())
            {
                case HorizontalAlign.Left:
                    {
                        // For Left, min width and max height are disabled and reset here.
                        // UpdateFieldsByArcKind and UpdateFieldsByLineKind below may turn min
                        // width back on only when the alignment is Right.
                        binder.SetEnabled(leftMarginField, true);
                        binder.SetEnabled(rightMarginField, true);
                        binder.SetEnabled(topMarginField, true);
                        binder.SetEnabled(bottomMarginField, true);
                        binder.SetEnabled(maxWidthField, true);
                        binder.SetEnabled(minWidthField, false);
                        BindingHelper.ResetValue(minWidthField);
                        binder.SetEnabled(maxHeightField, false);
                        BindingHelper.ResetValue(maxHeightField);
                        binder.SetEnabled(paddingField, true);
                        binder.SetEnabled(spacingField, true);
                        binder.SetEnabled(gapField, true);
                        binder.SetEnabled(indentField, true);
                        profileKindSelect.IsEnabled = true;
                        lineKindSelect.IsEnabled = true;
                        UpdateFieldsByProfileKind();
                        UpdateFieldsByArcKind();
                        UpdateFieldsByLineKind();
                        return;
                    }
                case HorizontalAlign.Right:
                    {
                        binder.SetEnabled(leftMarginField, true);
                        binder.SetEnabled(rightMarginField, true);
                        binder.SetEnabled(topMarginField, true);
                        binder.SetEnabled(bottomMarginField, true);
                        binder.SetEnabled(maxWidthField, true);
                        binder.SetEnabled(minWidthField, true);
                        binder.SetEnabled(maxHeightField, true);
                        binder.SetEnabled(paddingField, true);
                        binder.SetEnabled(spacingField, true);
                        binder.SetEnabled(gapField, true);
                        binder.SetEnabled(indentField, true);
                        // For Right, the three refinements run before the selects are re-enabled.
                        // This is harmless because none of them touches the profile or line
                        // select.
                        UpdateFieldsByProfileKind();
                        UpdateFieldsByArcKind();
                        UpdateFieldsByLineKind();
                        profileKindSelect.IsEnabled = true;
                        lineKindSelect.IsEnabled = true;
                        return;
                    }
                case HorizontalAlign.Center:
                    {
                        // Center clears the profile, line and arc selections. This normally runs
                        // inside RefreshView with updating set, so the resulting
                        // SelectedItemChanged handlers return early and do not unset the options
                        // flags.
                        binder.SetEnabled(leftMarginField, true);
                        binder.SetEnabled(rightMarginField, false);
                        BindingHelper.ResetValue(rightMarginField);
                        binder.SetEnabled(topMarginField, false);
                        BindingHelper.ResetValue(topMarginField);
                        binder.SetEnabled(bottomMarginField, false);
                        BindingHelper.ResetValue(bottomMarginField);
                        binder.SetEnabled(maxWidthField, false);
                        BindingHelper.ResetValue(maxWidthField);
                        binder.SetEnabled(minWidthField, false);
                        BindingHelper.ResetValue(minWidthField);
                        binder.SetEnabled(maxHeightField, false);
                        BindingHelper.ResetValue(maxHeightField);
                        binder.SetEnabled(paddingField, false);
                        BindingHelper.ResetValue(paddingField);
                        binder.SetEnabled(spacingField, false);
                        BindingHelper.ResetValue(spacingField);
                        binder.SetEnabled(gapField, false);
                        BindingHelper.ResetValue(gapField);
                        binder.SetEnabled(indentField, false);
                        BindingHelper.ResetValue(indentField);
                        profileKindSelect.IsEnabled = false;
                        profileKindSelect.SelectedIndex = -1;
                        lineKindSelect.IsEnabled = false;
                        lineKindSelect.SelectedIndex = -1;
                        arcKindSelect.IsEnabled = false;
                        arcKindSelect.SelectedIndex = -1;
                        return;
                    }
                default:
                    {
                        // Any other origin, such as None, leaves left margin and all selects as
                        // they were. It also does not reset the fields it disables.
                        binder.SetEnabled(rightMarginField, true);
                        binder.SetEnabled(topMarginField, true);
                        binder.SetEnabled(bottomMarginField, false);
                        binder.SetEnabled(maxWidthField, false);
                        binder.SetEnabled(minWidthField, true);
                        binder.SetEnabled(maxHeightField, true);
                        binder.SetEnabled(paddingField, true);
                        binder.SetEnabled(spacingField, true);
                        binder.SetEnabled(gapField, false);
                        binder.SetEnabled(indentField, false);
                        return;
                    }
            }
        }

        /// <summary>
        /// The second argument wins over the first, and only an exact 1 counts. For example, (0,0)
        /// gives Left, (1,0) gives Right, and both (0,1) and (1,1) give Center. An input of (2,0)
        /// still gives Left.
        /// </summary>
        internal static HorizontalAlign ComputeMode(int first, int second)
        {
            HorizontalAlign result = HorizontalAlign.Left;
            if (first == 1)
            {
                result = HorizontalAlign.Right;
            }
            if (second == 1)
            {
                result = HorizontalAlign.Center;
            }
            return result;
        }

        /// <summary>
        /// Only 0 maps to Closed. Any other value, negative ones included, maps to Open.
        /// </summary>
        internal static ProfileKind ComputeStyle(int value)
        {
            if (value != 0)
            {
                return ProfileKind.Open;
            }
            return ProfileKind.Closed;
        }

        /// <summary>
        /// Stores the selection as a ProfileKind through SetVerticalAlign and sets the document's
        /// scale flag, then syncs, refreshes, redraws and raises Changed. A cleared selection only
        /// unsets the two flags and keeps the last stored kind.
        /// </summary>
        private void OnProfileKindChanged(object o, SelectControlItemChangedEventArgs p)
        {
            if (updating)
            {
                return;
            }
            if (profileKindSelect.SelectedIndex != -1)
            {
                options.SetVerticalAlign((ProfileKind)profileKindSelect.SelectedIndex);
                options.VerticalAlignSet = true;
                document.HasScale = true;
                SyncProfileKind();
                tooltipSettings.ClearText();
                RefreshView();
                UpdatePreview();
                RaiseChanged(profileKindSelect);
                return;
            }
            options.VerticalAlignSet = false;
            document.HasScale = false;
        }

        /// <summary>
        /// Runs after UpdateFieldsByOrigin has enabled these fields for Left or Right, so Closed
        /// overrides that by disabling and resetting left margin, spacing and padding. Any other
        /// value leaves them as set by the origin.
        /// </summary>
        private void UpdateFieldsByProfileKind()
        {
            switch (options.GetVerticalAlign())
            {
                case ProfileKind.Open:
                    {
                        binder.SetEnabled(leftMarginField, true);
                        binder.SetEnabled(spacingField, true);
                        binder.SetEnabled(paddingField, true);
                        return;
                    }
                case ProfileKind.Closed:
                    {
                        binder.SetEnabled(leftMarginField, false);
                        BindingHelper.ResetValue(leftMarginField);
                        binder.SetEnabled(spacingField, false);
                        BindingHelper.ResetValue(spacingField);
                        binder.SetEnabled(paddingField, false);
                        BindingHelper.ResetValue(paddingField);
                        return;
                    }
                default:
                    {
                        return;
                    }
            }
        }

        /// <summary>
        /// Starts at 0 and becomes 1 only for Open combined with an options alignment of Left or
        /// Right. For example, Open with Center stays 0. This index reads options, whereas the arc
        /// and line indices read the document origin.
        /// </summary>
        private void UpdateProfileIndex()
        {
            tooltipSettings.secondIndex = 0;
            if (options.GetVerticalAlign() != ProfileKind.Open)
            {
                return;
            }
            if (options.GetHorizontalAlign() != HorizontalAlign.Left && options.GetHorizontalAlign() != HorizontalAlign.Right)
            {
                return;
            }
            tooltipSettings.secondIndex = 1;
        }

        /// <summary>
        /// Passes options and document to BendLineBuilder.SyncSecondaryFlag, after the new profile
        /// kind is stored.
        /// </summary>
        private void SyncProfileKind()
        {
            BendLineBuilder.SyncSecondaryFlag(options, document);
        }

        /// <summary>
        /// Stores the border kind and sets the document's count flag before syncing and refreshing.
        /// A cleared selection only unsets the two flags.
        /// </summary>
        private void OnBorderKindChanged(object o, SelectControlItemChangedEventArgs p)
        {
            if (updating)
            {
                return;
            }
            if (borderKindSelect.SelectedIndex != -1)
            {
                options.SetBorderKind((BorderKind)borderKindSelect.SelectedIndex);
                options.BorderKindSet = true;
                document.HasCount = true;
                SyncBorderKind();
                tooltipSettings.ClearText();
                RefreshView();
                UpdatePreview();
                RaiseChanged(borderKindSelect);
                return;
            }
            options.BorderKindSet = false;
            document.HasCount = false;
        }

        /// <summary>
        /// Framed gives third index 1 and Plain gives 0. Other values keep the previous index.
        /// </summary>
        private void UpdateBorderIndex()
        {
            switch (options.GetBorderKind())
            {
                case BorderKind.Framed:
                    {
                        tooltipSettings.thirdIndex = 1;
                        return;
                    }
                case BorderKind.Plain:
                    {
                        tooltipSettings.thirdIndex = 0;
                        return;
                    }
                default:
                    {
                        return;
                    }
            }
        }

        /// <summary>
        /// Passes options and document to BendLineBuilder.SyncRoundingFlag once the border kind is
        /// stored.
        /// </summary>
        private void SyncBorderKind()
        {
            BendLineBuilder.SyncRoundingFlag(options, document);
        }

        /// <summary>
        /// The empty case is detected by a null SelectedItem rather than index -1. Clearing unsets
        /// the line flag and the document's width and offset-Y flags without refreshing.
        /// </summary>
        private void OnLineKindChanged(object o, SelectControlItemChangedEventArgs p)
        {
            if (updating)
            {
                return;
            }
            if (lineKindSelect.SelectedItem == null)
            {
                options.LineKindSet = false;
                document.HasWidth = false;
                document.HasOffsetY = false;
                return;
            }
            options.SetLineKind((LineKind)lineKindSelect.SelectedIndex);
            options.LineKindSet = true;
            document.HasWidth = true;
            document.HasOffsetY = true;
            SyncLineKind();
            tooltipSettings.ClearText();
            RefreshView();
            UpdatePreview();
            RaiseChanged(lineKindSelect);
        }

        /// <summary>
        /// Stores the choice through SetFillKind and sets the document's depth and angle flags. A
        /// null SelectedItem unsets those flags, including the one RefreshView checks before
        /// restoring this select's index.
        /// </summary>
        private void OnArcKindChanged(object o, SelectControlItemChangedEventArgs p)
        {
            if (updating)
            {
                return;
            }
            if (arcKindSelect.SelectedItem == null)
            {
                options.FillKindSet = false;
                document.HasDepth = false;
                document.HasAngle = false;
                return;
            }
            options.SetFillKind((ArcKind)arcKindSelect.SelectedIndex);
            options.FillKindSet = true;
            document.HasDepth = true;
            document.HasAngle = true;
            SyncArcKind();
            tooltipSettings.ClearText();
            RefreshView();
            UpdatePreview();
            RaiseChanged(arcKindSelect);
        }

        /// <summary>
        /// Keyed on the options alignment. It runs after the profile rules and before
        /// UpdateFieldsByLineKind, so the line rules have the final say on shared fields. For
        /// example, LineKind.None disables gap even when the arc kind is Full.
        /// </summary>
        private void UpdateFieldsByArcKind()
        {
            switch (options.GetFillKind())
            {
                case ArcKind.Partial:
                    {
                        if (options.GetHorizontalAlign() == HorizontalAlign.Left)
                        {
                            binder.SetEnabled(rightMarginField, true);
                        }
                        if (options.GetHorizontalAlign() == HorizontalAlign.Right)
                        {
                            binder.SetEnabled(minWidthField, true);
                        }
                        // For Partial, gap availability follows the border kind: Plain disables
                        // and resets it, while any other border kind enables it.
                        if (options.GetBorderKind() == BorderKind.Plain)
                        {
                            binder.SetEnabled(gapField, false);
                            BindingHelper.ResetValue(gapField);
                        }
                        else
                        {
                            binder.SetEnabled(gapField, true);
                        }
                        binder.SetEnabled(indentField, false);
                        BindingHelper.ResetValue(indentField);
                        return;
                    }
                case ArcKind.Full:
                    {
                        if (options.GetHorizontalAlign() == HorizontalAlign.Left)
                        {
                            binder.SetEnabled(rightMarginField, true);
                        }
                        if (options.GetHorizontalAlign() == HorizontalAlign.Right)
                        {
                            binder.SetEnabled(minWidthField, true);
                        }
                        binder.SetEnabled(gapField, true);
                        binder.SetEnabled(indentField, true);
                        return;
                    }
                // None undoes what Partial and Full enable: right margin for Left, min width for
                // Right, plus gap and indent in all cases.
                case ArcKind.None:
                    {
                        if (options.GetHorizontalAlign() == HorizontalAlign.Left)
                        {
                            binder.SetEnabled(rightMarginField, false);
                            BindingHelper.ResetValue(rightMarginField);
                        }
                        if (options.GetHorizontalAlign() == HorizontalAlign.Right)
                        {
                            binder.SetEnabled(minWidthField, false);
                            BindingHelper.ResetValue(minWidthField);
                        }
                        binder.SetEnabled(gapField, false);
                        BindingHelper.ResetValue(gapField);
                        binder.SetEnabled(indentField, false);
                        BindingHelper.ResetValue(indentField);
                        return;
                    }
                default:
                    {
                        return;
                    }
            }
        }

        /// <summary>
        /// Starts at 0. Partial gives 1 and Full gives 2, but only when the document origin is Left
        /// or Right. For example, Full with origin Center stays 0.
        /// </summary>
        private void UpdateArcIndex()
        {
            tooltipSettings.fifthIndex = 0;
            switch (options.GetFillKind())
            {
                case ArcKind.Partial:
                    {
                        if (document.GetOrigin() != HorizontalAlign.Left && document.GetOrigin() != HorizontalAlign.Right)
                        {
                            return;
                        }
                        tooltipSettings.fifthIndex = 1;
                        return;
                    }
                case ArcKind.Full:
                    {
                        if (document.GetOrigin() != HorizontalAlign.Left && document.GetOrigin() != HorizontalAlign.Right)
                        {
                            return;
                        }
                        tooltipSettings.fifthIndex = 2;
                        return;
                    }
                default:
                    {
                        return;
                    }
            }
        }

        /// <summary>
        /// Passes options and document to BendLineBuilder.SyncEdgeMode after the arc kind is
        /// stored.
        /// </summary>
        private void SyncArcKind()
        {
            BendLineBuilder.SyncEdgeMode(options, document);
        }

        /// <summary>
        /// Starts at 0. Single gives 1 and Double gives 2, but only for a Left or Right document
        /// origin. UpdateScale later reads this index.
        /// </summary>
        private void UpdateLineIndex()
        {
            tooltipSettings.fourthIndex = 0;
            switch (options.GetLineKind())
            {
                case LineKind.Single:
                    {
                        if (document.GetOrigin() != HorizontalAlign.Left && document.GetOrigin() != HorizontalAlign.Right)
                        {
                            return;
                        }
                        tooltipSettings.fourthIndex = 1;
                        return;
                    }
                case LineKind.Double:
                    {
                        if (document.GetOrigin() != HorizontalAlign.Left && document.GetOrigin() != HorizontalAlign.Right)
                        {
                            return;
                        }
                        tooltipSettings.fourthIndex = 2;
                        return;
                    }
                default:
                    {
                        return;
                    }
            }
        }

        /// <summary>
        /// Passes options and document to BendLineBuilder.SyncCornerMode after the line kind is
        /// stored.
        /// </summary>
        private void SyncLineKind()
        {
            BendLineBuilder.SyncCornerMode(options, document);
        }

        /// <summary>
        /// Raises updating on its own because the None branch clears the arc selection. Without the
        /// guard, that write would reach OnArcKindChanged and unset the arc flags. The previous
        /// value is restored afterwards.
        /// </summary>
        private void UpdateFieldsByLineKind()
        {
            bool wasUpdating = updating;
            updating = true;
            switch (options.GetLineKind())
            {
                // None disables the arc select entirely. Top margin is enabled unless the origin
                // is Center, while bottom margin, max width, gap and indent are always disabled
                // and reset.
                case LineKind.None:
                    {
                        if (document.GetOrigin() == HorizontalAlign.Center)
                        {
                            binder.SetEnabled(topMarginField, false);
                            BindingHelper.ResetValue(topMarginField);
                        }
                        else
                        {
                            binder.SetEnabled(topMarginField, true);
                        }
                        if (document.GetOrigin() == HorizontalAlign.Left)
                        {
                            binder.SetEnabled(rightMarginField, true);
                        }
                        if (document.GetOrigin() == HorizontalAlign.Right)
                        {
                            binder.SetEnabled(rightMarginField, true);
                            binder.SetEnabled(minWidthField, true);
                        }
                        binder.SetEnabled(bottomMarginField, false);
                        BindingHelper.ResetValue(bottomMarginField);
                        binder.SetEnabled(maxWidthField, false);
                        BindingHelper.ResetValue(maxWidthField);
                        binder.SetEnabled(gapField, false);
                        BindingHelper.ResetValue(gapField);
                        binder.SetEnabled(indentField, false);
                        BindingHelper.ResetValue(indentField);
                        arcKindSelect.IsEnabled = false;
                        arcKindSelect.SelectedIndex = -1;
                        break;
                    }
                // Single enables top margin, max width and the arc select, and keeps bottom margin
                // off and reset.
                case LineKind.Single:
                    {
                        binder.SetEnabled(topMarginField, true);
                        binder.SetEnabled(bottomMarginField, false);
                        BindingHelper.ResetValue(bottomMarginField);
                        binder.SetEnabled(maxWidthField, true);
                        arcKindSelect.IsEnabled = true;
                        break;
                    }
                // Double enables top and bottom margins, max width and the arc select. Values not
                // matched by any case leave every control as it was.
                case LineKind.Double:
                    {
                        binder.SetEnabled(topMarginField, true);
                        binder.SetEnabled(bottomMarginField, true);
                        binder.SetEnabled(maxWidthField, true);
                        arcKindSelect.IsEnabled = true;
                        break;
                    }
            }
            updating = wasUpdating;
        }

        /// <summary>
        /// Nesting: the outer 1x1 grid holds a frame, which holds a two-row grid with the preview
        /// and selects in row 0 and the numeric fields in row 1. This must run before
        /// FillSelectItems and SubscribeEvents, which use the controls created here.
        /// </summary>
        private void BuildLayout()
        {
            GridControl gridControl = new GridControl(StringTable.GetString366(), 2, 1);
            gridControl.SetControl(0, 0, BuildPreviewGrid());
            gridControl.SetControl(1, 0, BuildFieldsGrid());
            FrameControl frameControl = new FrameControl(StringTable.GetString371());
            frameControl.AutoAddLabelColon = true;
            frameControl.Children.Add(gridControl);
            frameControl.HeaderText = Localization.Resources2.SectionTitle();
            contentGrid = new GridControl(StringTable.GetString372(), 1, 1);
            contentGrid.SetControl(0, 0, frameControl);
        }

        /// <summary>
        /// Reports and sets visibility of whatever grid is currently stored, including one supplied
        /// through SetContentGrid.
        /// </summary>
        public bool GetVisible()
        {
            return contentGrid.IsVisible;
        }

        public void SetVisible(bool o)
        {
            contentGrid.IsVisible = o;
        }
        /// <summary>
        /// Each row receives a label, a hint, its Parameter and a NamedValue tag. The tag is the
        /// label with one substring replaced, and OnFieldFocused reads it as the hint text. The out
        /// arguments fill the field references, and the row order here is the display order.
        /// </summary>
        private GridControl BuildFieldsGrid()
        {
            GridControl gridControl = new GridControl(StringTable.GetString327(), 1, 1);
            fieldGroup = new ControlGroup(new ControlFactory(), ValueBinder.GetLabelWidth(), 11, ValueBinder.GetFieldWidth());
            fieldGroup.AddRows(new BindingRow[]
            {
                binder.CreateRow(Localization.Resources2.LeftMarginName(), Localization.Resources2.LeftMarginHint(), leftMarginParameter, new NamedValue(Localization.Resources2.LeftMarginName().Replace(StringTable.GetString373(), StringTable.GetString0())), out leftMarginField),
                binder.CreateRow(Localization.Resources2.RightMarginName(), Localization.Resources2.RightMarginHint(), rightMarginParameter, new NamedValue(Localization.Resources2.RightMarginName().Replace(StringTable.GetString373(), StringTable.GetString0())), out rightMarginField),
                binder.CreateRow(Localization.Resources2.TopMarginName(), Localization.Resources2.TopMarginHint(), topMarginParameter, new NamedValue(Localization.Resources2.TopMarginName().Replace(StringTable.GetString373(), StringTable.GetString0())), out topMarginField),
                binder.CreateRow(Localization.Resources2.BottomMarginName(), Localization.Resources2.BottomMarginHint(), bottomMarginParameter, new NamedValue(Localization.Resources2.BottomMarginName().Replace(StringTable.GetString373(), StringTable.GetString0())), out bottomMarginField),
                binder.CreateRow(Localization.Resources2.MaxWidthName(), Localization.Resources2.MaxWidthHint(), maxWidthParameter, new NamedValue(Localization.Resources2.MaxWidthName().Replace(StringTable.GetString373(), StringTable.GetString0())), out maxWidthField),
                binder.CreateRow(Localization.Resources2.MinWidthName(), Localization.Resources2.SectionTitle(), minWidthParameter, new NamedValue(Localization.Resources2.MinWidthName().Replace(StringTable.GetString373(), StringTable.GetString0())), out minWidthField),
                binder.CreateRow(Localization.Resources2.MaxHeightName(), Localization.Resources2.MaxHeightHint(), maxHeightParameter, new NamedValue(Localization.Resources2.MaxHeightName().Replace(StringTable.GetString373(), StringTable.GetString0())), out maxHeightField),
                binder.CreateRow(Localization.Resources2.PaddingName(), Localization.Resources2.PaddingHint(), paddingParameter, new NamedValue(Localization.Resources2.PaddingName().Replace(StringTable.GetString373(), StringTable.GetString0())), out paddingField),
                binder.CreateRow(Localization.Resources2.SpacingName(), Localization.Resources2.SpacingHint(), spacingParameter, new NamedValue(Localization.Resources2.SpacingName().Replace(StringTable.GetString373(), StringTable.GetString0())), out spacingField),
                binder.CreateRow(Localization.Resources2.GapName(), Localization.Resources2.GapHint(), gapParameter, new NamedValue(Localization.Resources2.GapName().Replace(StringTable.GetString373(), StringTable.GetString0())), out gapField),
                binder.CreateRow(Localization.Resources2.IndentName(), Localization.Resources2.IndentHint(), indentParameter, new NamedValue(Localization.Resources2.IndentName().Replace(StringTable.GetString373(), StringTable.GetString0())), out indentField)
            });
            // Built only after AddRows, because the gap and indent fields are assigned by the
            // CreateRow calls above.
            deferredFields = new List<BindableElement>
            {
                gapField,
                indentField
            };
            gridControl.SetControl(0, 0, fieldGroup.GetControl());
            return gridControl;
        }

        private GridControl BuildPreviewGrid()
        {
            // The host starts with an empty row set. Real data arrives through UpdatePreview,
            // first from OnPreviewLoaded.
            preview = new PreviewHost(BendLineBuilder.ResolveDocumentPath(tooltipSettings.keyText), tooltipSettings.GetTooltip(), Array.Empty<DataRow>());
            preview.AddLoaded(new global::System.Windows.RoutedEventHandler(OnPreviewLoaded));
            // One row with two equal-width columns: the preview on the left and the control stack
            // on the right.
            GridControl gridControl = new GridControl(StringTable.GetString328(), 1, 2)
            {
                WidthRatios =
                {
                    [0] = 0.5,
                    [1] = 0.5
                }
            };
            heightToggle = new ToggleControl(StringTable.GetString374(), Localization.Resources2.ToggleCaption(), ToggleControlType.CheckBox);
            // Six auto-height rows, stacked top to bottom: alignment, profile, border, height
            // toggle, line and arc. The arc select sits below the line select, whose rules enable
            // or disable it.
            GridControl gridControl2 = new GridControl(StringTable.GetString375(), 6, 1);
            horizontalAlignSelect = new SelectControl(StringTable.GetString376(), SelectControlMode.Group);
            profileKindSelect = new SelectControl(StringTable.GetString377(), SelectControlMode.Group);
            borderKindSelect = new SelectControl(StringTable.GetString378(), SelectControlMode.Group);
            arcKindSelect = new SelectControl(StringTable.GetString379(), SelectControlMode.Group);
            lineKindSelect = new SelectControl(StringTable.GetString380(), SelectControlMode.Group);
            gridControl2.SetControl(0, 0, horizontalAlignSelect);
            gridControl2.SetControl(1, 0, profileKindSelect);
            gridControl2.SetControl(2, 0, borderKindSelect);
            gridControl2.SetControl(3, 0, heightToggle);
            gridControl2.SetControl(4, 0, lineKindSelect);
            gridControl2.SetControl(5, 0, arcKindSelect);
            gridControl2.SetAutoHeight(0);
            gridControl2.SetAutoHeight(1);
            gridControl2.SetAutoHeight(2);
            gridControl2.SetAutoHeight(3);
            gridControl2.SetAutoHeight(4);
            gridControl2.SetAutoHeight(5);
            gridControl.SetControl(0, 0, preview.GetControl());
            gridControl.SetControl(0, 1, gridControl2);
            return gridControl;
        }

        /// <summary>
        /// Evaluates to 1 as soon as any of the five kind flags is unset. It stays -1 only when
        /// alignment, fill, line, border and profile kinds are all given.
        /// </summary>
        private void UpdateSelectedPosition()
        {
            tooltipSettings.selectedPosition = -1;
            if (!options.HorizontalAlignSet)
            {
                tooltipSettings.selectedPosition = 1;
                return;
            }
            if (!options.FillKindSet)
            {
                tooltipSettings.selectedPosition = 1;
                return;
            }
            if (!options.LineKindSet)
            {
                tooltipSettings.selectedPosition = 1;
                return;
            }
            if (!options.BorderKindSet)
            {
                tooltipSettings.selectedPosition = 1;
                return;
            }
            if (options.VerticalAlignSet)
            {
                return;
            }
            tooltipSettings.selectedPosition = 1;
        }

        /// <summary>
        /// First recomputes which controls are enabled, then derives the preview indices, then
        /// writes stored values only into enabled controls. Disabled ones keep the reset applied by
        /// the field rules. updating is held true so none of these writes triggers a handler.
        /// </summary>
        internal void RefreshView()
        {
            bool wasUpdating = updating;
            updating = true;
            UpdateFieldsByOrigin();
            UpdateArcIndex();
            UpdateBorderIndex();
            UpdateHorizontalAlignIndex();
            UpdateProfileIndex();
            UpdateLineIndex();
            UpdateSelectedPosition();
            // Shows the stored kind, or clears the selection with -1 when its flag is unset. For
            // example, an unset alignment flag leaves the alignment group with nothing selected.
            if (horizontalAlignSelect.IsEnabled)
            {
                horizontalAlignSelect.SelectedIndex = (options.HorizontalAlignSet ? ((int)options.GetHorizontalAlign()) : (-1));
            }
            if (arcKindSelect.IsEnabled)
            {
                arcKindSelect.SelectedIndex = (options.FillKindSet ? ((int)options.GetFillKind()) : (-1));
            }
            if (profileKindSelect.IsEnabled)
            {
                profileKindSelect.SelectedIndex = (options.VerticalAlignSet ? ((int)options.GetVerticalAlign()) : (-1));
            }
            if (borderKindSelect.IsEnabled)
            {
                borderKindSelect.SelectedIndex = (options.BorderKindSet ? ((int)options.GetBorderKind()) : (-1));
            }
            if (lineKindSelect.IsEnabled)
            {
                lineKindSelect.SelectedIndex = (options.LineKindSet ? ((int)options.GetLineKind()) : (-1));
            }
            // The ...Set flag chooses between showing the stored value and clearing the field, so
            // an untouched setting appears empty rather than as zero.
            if (leftMarginField.IsEnabled())
            {
                if (options.LeftMarginSet)
                {
                    BindingHelper.SetValue(leftMarginField, (Parameter)options.GetLeftMargin());
                }
                else
                {
                    BindingHelper.ClearValue(leftMarginField);
                }
            }
            if (rightMarginField.IsEnabled())
            {
                if (options.RightMarginSet)
                {
                    BindingHelper.SetValue(rightMarginField, (Parameter)options.GetRightMargin());
                }
                else
                {
                    BindingHelper.ClearValue(rightMarginField);
                }
            }
            if (topMarginField.IsEnabled())
            {
                if (options.TopMarginSet)
                {
                    BindingHelper.SetValue(topMarginField, (Parameter)options.GetTopMargin());
                }
                else
                {
                    BindingHelper.ClearValue(topMarginField);
                }
            }
            if (bottomMarginField.IsEnabled())
            {
                if (options.BottomMarginSet)
                {
                    BindingHelper.SetValue(bottomMarginField, (Parameter)options.GetBottomMargin());
                }
                else
                {
                    BindingHelper.ClearValue(bottomMarginField);
                }
            }
            if (maxWidthField.IsEnabled())
            {
                if (options.MaxWidthSet)
                {
                    BindingHelper.SetValue(maxWidthField, (Parameter)options.GetMaxWidth());
                }
                else
                {
                    BindingHelper.ClearValue(maxWidthField);
                }
            }
            if (minWidthField.IsEnabled())
            {
                if (options.MinWidthSet)
                {
                    BindingHelper.SetValue(minWidthField, (Parameter)options.GetMinWidth());
                }
                else
                {
                    BindingHelper.ClearValue(minWidthField);
                }
            }
            if (maxHeightField.IsEnabled())
            {
                if (options.MaxHeightSet)
                {
                    BindingHelper.SetValue(maxHeightField, (Parameter)options.GetMaxHeight());
                }
                else
                {
                    BindingHelper.ClearValue(maxHeightField);
                }
            }
            if (paddingField.IsEnabled())
            {
                if (options.PaddingSet)
                {
                    BindingHelper.SetValue(paddingField, (Parameter)options.GetPadding());
                }
                else
                {
                    BindingHelper.ClearValue(paddingField);
                }
            }
            if (spacingField.IsEnabled())
            {
                if (options.SpacingSet)
                {
                    BindingHelper.SetValue(spacingField, (Parameter)options.GetSpacing());
                }
                else
                {
                    BindingHelper.ClearValue(spacingField);
                }
            }
            if (gapField.IsEnabled())
            {
                if (options.GapSet)
                {
                    BindingHelper.SetValue(gapField, (Parameter)options.GetGap());
                }
                else
                {
                    BindingHelper.ClearValue(gapField);
                }
            }
            if (indentField.IsEnabled())
            {
                if (options.IndentSet)
                {
                    BindingHelper.SetValue(indentField, (Parameter)options.GetIndent());
                }
                else
                {
                    BindingHelper.ClearValue(indentField);
                }
            }
            // Starts from Ignore. A present height of 0 gives Checked and 1 gives UnChecked. Code
            // 2, or no height at all, keeps Ignore.
            if (heightToggle.IsEnabled)
            {
                heightToggle.CheckState = CheckState.Ignore;
                if (document.HasHeight)
                {
                    if (document.GetHeight() == 0)
                    {
                        heightToggle.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        if (document.GetHeight() == 1)
                        {
                            heightToggle.CheckState = CheckState.UnChecked;
                        }
                    }
                }
            }
            // Redraws with the freshly derived indices before restoring updating.
            UpdatePreview();
            updating = wasUpdating;
        }

        /// <summary>
        /// The scale is computed first because the last row reads it. All eight rows are rebuilt
        /// each time and handed over as a new DataSource that replaces the previous data.
        /// </summary>
        private void UpdatePreview()
        {
            UpdateScale();
            List<DataRow> list = new List<DataRow>
            {
                new DataRow(StringTable.GetString381(), tooltipSettings.firstIndex),
                new DataRow(StringTable.GetString382(), tooltipSettings.secondIndex),
                new DataRow(StringTable.GetString383(), tooltipSettings.thirdIndex),
                new DataRow(StringTable.GetString384(), tooltipSettings.fourthIndex),
                new DataRow(StringTable.GetString385(), tooltipSettings.fifthIndex),
                new DataRow(StringTable.GetString332(), tooltipSettings.text),
                new DataRow(StringTable.GetString333(), tooltipSettings.selectedPosition),
                new DataRow(StringTable.GetString386(), tooltipSettings.scale)
            };
            preview.SetData(new DataSource(tooltipSettings.GetTooltip(), list.ToArray()));
        }

        /// <summary>
        /// Defaults to 60.0 and drops to 0.0 only when fourthIndex is nonzero and fifthIndex is 1.
        /// For example, (1,1) gives 0.0, (0,1) gives 60.0 and (2,2) gives 60.0.
        /// </summary>
        private void UpdateScale()
        {
            tooltipSettings.scale = 60.0;
            if (tooltipSettings.fourthIndex == 0 || tooltipSettings.fifthIndex != 1)
            {
                return;
            }
            tooltipSettings.scale = 0.0;
        }
        /// <summary>
        /// Does nothing if no preview was created. Otherwise it disposes the host, which
        /// UpdatePreview uses on every redraw.
        /// </summary>
        public void ReleasePreview()
        {
            if (preview == null)
            {
                return;
            }
            preview.Dispose();
        }

        /// <summary>
        /// The host was created with no rows, so the current settings are pushed once it reports
        /// that it has loaded.
        /// </summary>
        private void OnPreviewLoaded(object o, global::System.Windows.RoutedEventArgs p)
        {
            UpdatePreview();
        }
        #endregion


    }
}
