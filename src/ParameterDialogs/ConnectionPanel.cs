/*
 * Edits a rod connection model through a dialog page and keeps the page and the model in step in
 * both directions. The page has a checkbox with a count selector, a shape and pattern choice grid
 * above nine numeric value fields, the base options frame, and one more checkbox. Control events
 * write into RodConnectionModel through small setters. Model PropertyChanged notifications and
 * RefreshFromModel push model state back into the controls and decide which frames and fields are
 * shown. The shared suppressEvents flag keeps the two directions from feeding each other, because
 * most control handlers return at once while it is set.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using TFlex.Dialogs;
namespace ParameterDialogs
{
    public class ConnectionPanel : RodConnections.DialogPageBase
    {
        protected TFlex.Dialogs.FrameControl parameterFrame;
        /// <summary>
        /// These frames are kept as fields so UpdateFrameVisibility and UpdateRangeVisibility can
        /// show or hide them later. Each stays null until its Create method has run, which is why
        /// those methods test them for null first.
        /// </summary>
        protected TFlex.Dialogs.FrameControl parameterFrameBase;
        protected TFlex.Dialogs.FrameControl toggleFrame;
        protected TFlex.Dialogs.FrameControl gridFrame;
        protected A.DialogHost connectionGrid;
        /// <summary>
        /// nameChoice lists hole shapes and typeChoice lists patterns. Both are filled by ref in
        /// CreatePreviewControl and may stay null, so every later use checks them before touching
        /// their controls.
        /// </summary>
        protected a.ChoiceCell<string> nameChoice;
        protected a.ChoiceCell<string> typeChoice;
        protected A.DialogHost choiceGrid;
        protected a.ControlBuilder valueGrid;
        /// <summary>
        /// The nine value fields are assigned by ref in CreatePreviewControl, in the same order as
        /// the parameter accessors below. Field n is bound to the n-th setter in
        /// BindParameterHandlers and is fed from the matching model property in
        /// UpdateParameterValues.
        /// </summary>
        protected a.ParameterBinding2 firstValueField;
        protected a.ParameterBinding2 secondValueField;
        protected a.ParameterBinding2 thirdValueField;
        protected a.ParameterBinding2 fourthValueField;
        protected a.ParameterBinding2 fifthValueField;
        protected a.ParameterBinding2 sixthValueField;
        protected a.ParameterBinding2 seventhValueField;
        protected a.ParameterBinding2 eighthValueField;
        protected a.ParameterBinding2 ninthValueField;
        /// <summary>
        /// Casts the base page's model and yields null when the model is not a RodConnectionModel.
        /// The Update methods return early on null, while the event handlers and setters
        /// dereference it directly.
        /// </summary>
        private RodConnectionCommands.RodConnectionModel ConnectionModel
        {
            get
            {
                return model as RodConnectionCommands.RodConnectionModel;
            }
        }
        /// <summary>
        /// Accessors for the nine local Parameter objects that back the value fields. BuildLayout
        /// returns the first one, and the rest follow in field order.
        /// </summary>
        public TFlex.Model.Parameter BuildLayout()
        {
            return firstParameter;
        }
        public TFlex.Model.Parameter WidthParameter()
        {
            return secondParameter;
        }
        /// <summary>
        /// Hides the base CreateRangeSettings with new, so calls through this type return
        /// thirdParameter. The grid builders in this class call base.CreateRangeSettings()
        /// explicitly to get the base result instead.
        /// </summary>
        public new TFlex.Model.Parameter CreateRangeSettings()
        {
            return thirdParameter;
        }
        public TFlex.Model.Parameter DepthParameter()
        {
            return fourthParameter;
        }
        public TFlex.Model.Parameter AngleParameter()
        {
            return fifthParameter;
        }
        public TFlex.Model.Parameter OffsetParameter()
        {
            return sixthParameter;
        }
        public TFlex.Model.Parameter RadiusParameter()
        {
            return seventhParameter;
        }
        public TFlex.Model.Parameter ThicknessParameter()
        {
            return eighthParameter;
        }
        public TFlex.Model.Parameter ClearanceParameter()
        {
            return ninthParameter;
        }
        /// <summary>
        /// The fields are readonly and start at 0.0, so each accessor returns the same instance for
        /// the life of the panel.
        /// </summary>
        private readonly TFlex.Model.Parameter firstParameter = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter secondParameter = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter thirdParameter = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter fourthParameter = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter fifthParameter = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter sixthParameter = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter seventhParameter = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter eighthParameter = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter ninthParameter = new TFlex.Model.Parameter(0.0);
        public ConnectionPanel(A.Connections.ParameterBinder binder, RodConnectionCommands.RodConnectionModel connectionModel) : base(binder, connectionModel, RodConnections.UiStrings.StringResource23)
        {
        }
        protected override void OnBuilt()
        {
            // BindParameter skips null fields, so handlers attach only to value fields that
            // CreatePreviewControl has already assigned.
            this.BindParameterHandlers();
            SubscribeModel();
            // secondOption is inherited, and it is hidden here whenever it exists.
            if (secondOption != null)
                secondOption.IsVisible = false;
        }
        private void SubscribeModel()
        {
            // If ConnectionModel is null, nothing is subscribed, and the panel then changes only
            // when RefreshFromModel is called.
            INotifyPropertyChanged notifier = ConnectionModel;
            if (notifier != null)
                notifier.PropertyChanged += new PropertyChangedEventHandler(this.OnModelPropertyChanged);
        }
        /// <summary>
        /// Does not test suppressEvents, so it also runs while RefreshFromModel or a field handler
        /// is writing. The three name checks are independent ifs, so one property name can trigger
        /// more than one branch.
        /// </summary>
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // One property name rebuilds the shape list, a second re-evaluates both frame and
            // range visibility, and a third re-evaluates range visibility alone.
            if (e.PropertyName == App.Strings.StringTable.GetString568())
                RefreshShapeItems();
            if (e.PropertyName == App.Strings.StringTable.GetString569())
            {
                UpdateFrameVisibility();
                UpdateRangeVisibility();
            }
            if (e.PropertyName == App.Strings.StringTable.GetString570())
                UpdateRangeVisibility();
            // Field states are recomputed after every property change, whether or not the name
            // matched any of the checks above.
            UpdateFieldStates();
        }
        protected override FrameControl CreateSelectionFrame()
        {
            mainToggle = new TFlex.Dialogs.ToggleControl(Guid.NewGuid().ToString(), global::E.ResourceStrings.Bm(), TFlex.Dialogs.ToggleControlType.CheckBox);
            mainToggle.HorizontalAlignment = TFlex.Dialogs.HorizontalAlignment.Center;
            // One-entry builder holding the count choice, whose items come from
            // ConnectionModel.Synonyms(). countChoice receives the created cell by ref.
            connectionGrid = new a.ControlBuilder(new a.BuildContext(), base.CreateRangeSettings(), 1, global::A.Connections.ParameterBinder.b());
            a.ChoiceCell<string> countChoice = null;
            connectionGrid.A(new A.Connections.BindingEntry[1] {context.A<string>(null, global::E.ResourceStrings.nm(), ConnectionModel.Synonyms(), 0, Guid.NewGuid(), ref countChoice)});
            // selector is the SelectControl behind the count cell. It is null if no cell came back
            // or the cell's control is another type.
            selector = countChoice?.A() as TFlex.Dialogs.SelectControl;
            // Two rows and one column: the checkbox goes on row 0 and the count grid on row 1.
            TFlex.Dialogs.GridControl layout = new TFlex.Dialogs.GridControl()
            {
                RowCount = 2,
                ColumnCount = 1
            };
            layout.SetControl(0, 0, mainToggle);
            layout.SetControl(1, 0, connectionGrid.A());
            parameterFrame = Q.FrameFactory.A(global::E.ResourceStrings.Bm(), new TFlex.Dialogs.BaseControl[1]
            {
                layout
            });
            return parameterFrame;
        }
        protected override TFlex.Dialogs.BaseControl CreatePreviewControl()
        {
            // Items are keyed and valued by display text, so two shapes that format to the same
            // text collapse into one entry. ParseEnum later turns that same text back into the
            // enum value.
            System.Collections.Generic.Dictionary<string, string> shapes = new System.Collections.Generic.Dictionary<string, string>();
            // Only the shapes the model currently offers through Width() are listed here.
            // RefreshShapeItems rebuilds this list when the model reports a change.
            foreach (RodConnections.HoleShape shape in ConnectionModel.Width())
            {
                string text = global::c.TextFormatter.A(shape);
                shapes[text] = text;
            }
            System.Collections.Generic.Dictionary<string, string> patterns = new System.Collections.Generic.Dictionary<string, string>();
            // Patterns are not filtered, so every Pattern enum value is offered.
            foreach (object value in Enum.GetValues(typeof(RodConnections.Pattern)))
            {
                string text = global::c.TextFormatter.A((RodConnections.Pattern)value);
                patterns[text] = text;
            }
            choiceGrid = new a.ControlBuilder(new a.BuildContext(), base.CreateRangeSettings(), 2, global::A.Connections.ParameterBinder.b());
            choiceGrid.A(new A.Connections.BindingEntry[2]
            {
                context.A<string>(null, global::E.ResourceStrings.p(), shapes, 0, Guid.NewGuid(), ref nameChoice),
                context.A<string>(null, global::E.ResourceStrings.QK(), patterns, 0, Guid.NewGuid(), ref typeChoice)
            });
            a.BuildContext valueContext = new a.BuildContext();
            // Nine-entry builder. Each entry pairs a string-table key, a resource label, one
            // accessor Parameter and the same key wrapped in A.BoxedValue, and returns the created
            // field by ref.
            valueGrid = new a.ControlBuilder(valueContext, global::A.Connections.ParameterBinder.a(), 9, global::A.Connections.ParameterBinder.C());
            valueGrid.A(new A.Connections.BindingEntry[9]
            {
                context.A(App.Strings.StringTable.GetString571(), global::E.ResourceStrings.P(), this.BuildLayout(), new A.BoxedValue(App.Strings.StringTable.GetString571()), ref firstValueField),
                context.A(App.Strings.StringTable.GetString572(), global::E.ResourceStrings.U(), this.WidthParameter(), new A.BoxedValue(App.Strings.StringTable.GetString572()), ref secondValueField),
                context.A(App.Strings.StringTable.GetString65(), global::E.ResourceStrings.w(), this.CreateRangeSettings(), new A.BoxedValue(App.Strings.StringTable.GetString65()), ref thirdValueField),
                context.A(App.Strings.StringTable.GetString573(), global::E.ResourceStrings.X(), this.DepthParameter(), new A.BoxedValue(App.Strings.StringTable.GetString573()), ref fourthValueField),
                context.A(App.Strings.StringTable.GetString272(), global::E.ResourceStrings.N(), this.AngleParameter(), new A.BoxedValue(App.Strings.StringTable.GetString272()), ref fifthValueField),
                context.A(App.Strings.StringTable.GetString271(), global::E.ResourceStrings.n(), this.OffsetParameter(), new A.BoxedValue(App.Strings.StringTable.GetString271()), ref sixthValueField),
                context.A(App.Strings.StringTable.GetString275(), global::E.ResourceStrings.Q(), this.RadiusParameter(), new A.BoxedValue(App.Strings.StringTable.GetString275()), ref seventhValueField),
                context.A(App.Strings.StringTable.GetString273(), global::E.ResourceStrings.s(), this.ThicknessParameter(), new A.BoxedValue(App.Strings.StringTable.GetString273()), ref eighthValueField),
                context.A(App.Strings.StringTable.GetString274(), global::E.ResourceStrings.T(), this.ClearanceParameter(), new A.BoxedValue(App.Strings.StringTable.GetString274()), ref ninthValueField)
            });
            // The choice grid sits above the value grid inside one frame. That frame is returned
            // as the preview control and kept in gridFrame so visibility can be switched later.
            TFlex.Dialogs.GridControl valueLayout = new TFlex.Dialogs.GridControl()
            {
                RowCount = 2,
                ColumnCount = 1
            };
            valueLayout.SetControl(0, 0, choiceGrid.A());
            valueLayout.SetControl(1, 0, valueGrid.A());
            gridFrame = Q.FrameFactory.A(global::E.ResourceStrings.Or(), new TFlex.Dialogs.BaseControl[1]
            {
                valueLayout
            });
            return gridFrame;
        }
        protected override TFlex.Dialogs.FrameControl CreateOptionsFrame()
        {
            // The base options frame is used unchanged, and the reference is kept so
            // UpdateFrameVisibility can hide it.
            parameterFrameBase = base.CreateOptionsFrame();
            return parameterFrameBase;
        }
        protected override TFlex.Dialogs.FrameControl CreateToggleFrame()
        {
            // thirdOption is a checkbox whose text matches its frame caption. Its CheckedChanged
            // handler is wired in SubscribeEvents.
            thirdOption = new TFlex.Dialogs.ToggleControl()
            {
                Text = RodConnections.UiStrings.StringResource72,
                Type = TFlex.Dialogs.ToggleControlType.CheckBox
            };
            toggleFrame = Q.FrameFactory.A(RodConnections.UiStrings.StringResource72, new TFlex.Dialogs.BaseControl[1]
            {
                thirdOption
            });
            return toggleFrame;
        }
        /// <summary>
        /// mainToggle, firstOption, thirdOption, selector, secondInput and firstInput are used
        /// without null checks, so they must all exist before this runs. Only the two choice cells
        /// are optional.
        /// </summary>
        protected override void SubscribeEvents()
        {
            mainToggle.CheckedChanged += new System.EventHandler<TFlex.Dialogs.CheckedChangedEventArgs>(this.OnMainToggleChecked);
            firstOption.CheckedChanged += new System.EventHandler<TFlex.Dialogs.CheckedChangedEventArgs>(this.OnFirstOptionChecked);
            thirdOption.CheckedChanged += new System.EventHandler<TFlex.Dialogs.CheckedChangedEventArgs>(OnThirdOptionChecked);
            selector.SelectedItemChanged += new System.EventHandler<TFlex.Dialogs.SelectControlItemChangedEventArgs>(this.OnSelectorChanged);
            secondInput.A(new System.EventHandler<TFlex.Dialogs.SelectControlItemChangedEventArgs>(this.OnSecondInputChanged));
            firstInput.A(new System.EventHandler<TFlex.Dialogs.SelectControlItemChangedEventArgs>(this.OnTextInputChanged));
            if (nameChoice != null)
                nameChoice.A(new System.EventHandler<TFlex.Dialogs.SelectControlItemChangedEventArgs>(this.OnShapeChanged));
            if (typeChoice != null)
                typeChoice.A(new System.EventHandler<TFlex.Dialogs.SelectControlItemChangedEventArgs>(this.OnPatternChanged));
        }
        protected override void OnMainToggleChecked(object sender, TFlex.Dialogs.CheckedChangedEventArgs e)
        {
            if (suppressEvents)
                return;
            // Only Checked counts as true, so Unchecked and any other state both pass false.
            ConnectionModel.IsVisible(e.Arg == TFlex.Dialogs.CheckState.Checked);
        }
        protected override void OnFirstOptionChecked(object sender, TFlex.Dialogs.CheckedChangedEventArgs e)
        {
            if (suppressEvents)
                return;
            ConnectionModel.HasSideFlange = e.Arg == TFlex.Dialogs.CheckState.Checked;
        }
        protected override void OnThirdOptionChecked(object sender, TFlex.Dialogs.CheckedChangedEventArgs e)
        {
            if (suppressEvents)
                return;
            ConnectionModel.IsLocked(e.Arg == TFlex.Dialogs.CheckState.Checked);
        }
        private void BindParameterHandlers()
        {
            BindParameter(firstValueField, SetCoverWidth);
            BindParameter(secondValueField, SetCoverHeight);
            BindParameter(thirdValueField, SetSpacingX);
            BindParameter(fourthValueField, SetSpacingY);
            BindParameter(fifthValueField, SetPlateWidth);
            BindParameter(sixthValueField, SetPlateHeight);
            BindParameter(seventhValueField, SetBoltSpacing);
            BindParameter(eighthValueField, SetBoltOffset);
            BindParameter(ninthValueField, SetEdgeDistance);
        }
        /// <summary>
        /// Attaches three handlers to one value field. Two of them write a value into the model
        /// through setValue unless suppressEvents is set, and the third calls G on the field. A
        /// field that is null is skipped and stays unbound.
        /// </summary>
        private void BindParameter(a.ParameterBinding2 field, System.Action<double> setValue)
        {
            if (field == null)
                return;
            field.a(false);
            // Takes the value from the field itself, through K, rather than from the event
            // arguments.
            field.C((object sender, System.EventArgs e) =>
            {
                if (suppressEvents)
                    return;
                setValue.Invoke(field.K());
            });
            field.B((object sender, System.EventArgs e) =>
            {
                field.G();
            });
            // Sets suppressEvents while writing, so controls updated as a side effect of the model
            // write do not echo the value back into the model.
            field.A((object sender, TFlex.Dialogs.ValueChangedEventArgs e) =>
            {
                if (suppressEvents)
                    return;
                suppressEvents = true;
                setValue.Invoke(e.Value);
                suppressEvents = false;
            });
        }
        /// <summary>
        /// The count comes from the item tag and is parsed with int.TryParse in the current
        /// culture. A tag of "4" sets SegmentCount to 4, while a missing or non-numeric tag leaves
        /// it unchanged.
        /// </summary>
        protected override void OnSelectorChanged(object sender, TFlex.Dialogs.SelectControlItemChangedEventArgs e)
        {
            if (suppressEvents)
                return;
            string tag = e.SelectedItem?.Tag as string;
            int count;
            if (tag != null && System.Int32.TryParse(tag, out count))
                ConnectionModel.SegmentCount = count;
        }
        private void OnShapeChanged(object sender, TFlex.Dialogs.SelectControlItemChangedEventArgs e)
        {
            if (suppressEvents)
                return;
            // The tag holds display text. If ParseEnum finds no shape that formats to it, the
            // model is left untouched.
            string tag = e.SelectedItem?.Tag as string;
            if (tag != null)
            {
                RodConnections.HoleShape? shape = ParseEnum<RodConnections.HoleShape>(tag);
                if (shape.HasValue)
                    ConnectionModel.Anchor = shape.Value;
            }
        }
        private void OnPatternChanged(object sender, TFlex.Dialogs.SelectControlItemChangedEventArgs e)
        {
            if (suppressEvents)
                return;
            // Same round trip as OnShapeChanged, but for Pattern values written to Placement.
            string tag = e.SelectedItem?.Tag as string;
            if (tag != null)
            {
                RodConnections.Pattern? pattern = ParseEnum<RodConnections.Pattern>(tag);
                if (pattern.HasValue)
                    ConnectionModel.Placement = pattern.Value;
            }
        }
        /// <summary>
        /// Reverses TextFormatter.A by scanning every value from Enum.GetValues and returning the
        /// first whose formatted text equals text under ordinal, case-sensitive comparison. It
        /// returns null when none matches.
        /// </summary>
        private static TEnum? ParseEnum<TEnum>(string text) where TEnum : struct, System.Enum
        {
            foreach (TEnum value in Enum.GetValues(typeof(TEnum)))
            {
                if (global::c.TextFormatter.A<TEnum>(value) == text)
                    return value;
            }
            return null;
        }
        protected override void OnTextInputChanged(object sender, TFlex.Dialogs.SelectControlItemChangedEventArgs e)
        {
            if (suppressEvents)
                return;
            string tag = e.SelectedItem?.Tag as string;
            // Any non-null tag is passed on as it is.
            if (tag != null)
                ConnectionModel.Label(tag);
        }
        protected override void OnSecondInputChanged(object sender, TFlex.Dialogs.SelectControlItemChangedEventArgs e)
        {
            if (suppressEvents)
                return;
            string tag = e.SelectedItem?.Tag as string;
            double value;
            // Parsed with the invariant culture and Float style, so "2.5" means 2.5 in every
            // locale. This matches the invariant text that UpdateSecondInput writes. Tags that
            // cannot be parsed are ignored.
            if (tag != null && double.TryParse(tag, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                ConnectionModel.GapWidth = value;
        }
        /// <summary>
        /// Pushes the whole model state into the controls with suppressEvents set, so the control
        /// events this raises do not write back. The finally clears the flag even if an update
        /// throws. The early return makes any call made while suppression is active do nothing.
        /// </summary>
        public void RefreshFromModel()
        {
            if (suppressEvents)
                return;
            suppressEvents = true;
            try
            {
                // Values and selections are set first, then control and field states, then
                // visibility. UpdateFrameVisibility must come before UpdateRangeVisibility,
                // because the latter overrides toggleFrame.
                this.UpdateParameterValues();
                UpdateSelectors();
                this.SyncControlStates();
                UpdateFieldStates();
                UpdateFrameVisibility();
                UpdateRangeVisibility();
            }
            finally
            {
                suppressEvents = false;
            }
        }
        /// <summary>
        /// Only delegates to the base.
        /// </summary>
        protected override void SyncControlStates()
        {
            base.SyncControlStates();
        }
        /// <summary>
        /// Returns silently when there is no model. Missing fields are skipped through ?., so a
        /// partly built panel can still refresh.
        /// </summary>
        private void UpdateParameterValues()
        {
            if (ConnectionModel != null)
            {
                firstValueField?.A(ConnectionModel.GetGuid());
                secondValueField?.A(ConnectionModel.CoverHeight);
                thirdValueField?.A(ConnectionModel.SpacingX);
                fourthValueField?.A(ConnectionModel.SpacingY);
                fifthValueField?.A(ConnectionModel.PlateWidth);
                sixthValueField?.A(ConnectionModel.PlateHeight);
                seventhValueField?.A(ConnectionModel.BoltSpacing);
                eighthValueField?.A(ConnectionModel.BoltOffset);
                ninthValueField?.A(ConnectionModel.EdgeDistance);
            }
        }
        /// <summary>
        /// States stay unchanged when there is no model or HasTopFlange is false. In that second
        /// case UpdateFrameVisibility hides the value frame anyway.
        /// </summary>
        private void UpdateFieldStates()
        {
            if (ConnectionModel == null)
                return;
            if (!ConnectionModel.HasTopFlange)
                return;
            bool linear = ConnectionModel.IsLocked == RodConnections.Pattern.Linear;
            bool round = ConnectionModel.IsVisible() == RodConnections.HoleShape.RoundHole;
            // In the linear case, the second to fourth fields get false, the fifth and sixth get
            // true, and the first gets true unless the shape is round. Otherwise the fifth and
            // sixth get false, the third and fourth get true, and the second gets true unless the
            // shape is round. Example: linear with a round shape gives the first field false. The
            // first field is not touched in the else branch, and the seventh to ninth fields are
            // never touched.
            if (linear)
            {
                context.a(secondValueField, false);
                context.a(thirdValueField, false);
                context.a(fourthValueField, false);
                context.a(firstValueField, !round);
                context.a(fifthValueField, true);
                context.a(sixthValueField, true);
            }
            else
            {
                context.a(fifthValueField, false);
                context.a(sixthValueField, false);
                context.a(thirdValueField, true);
                context.a(fourthValueField, true);
                context.a(secondValueField, !round);
            }
        }
        private void UpdateSelectors()
        {
            // Returns early when there is no model. UpdateShapeChoice also rebuilds the shape list
            // before selecting.
            if (ConnectionModel == null)
                return;
            this.UpdateSegmentSelector();
            this.UpdateShapeChoice();
            UpdatePatternChoice();
            this.UpdateSecondInput();
            UpdateFirstInput();
        }
        private void UpdateFirstInput()
        {
            TFlex.Dialogs.SelectControl control = firstInput?.A() as TFlex.Dialogs.SelectControl;
            if (control != null)
                global::h.ControlValueSetter.A(control, ConnectionModel.Label2);
        }
        private void UpdateSecondInput()
        {
            TFlex.Dialogs.SelectControl control = secondInput?.A() as TFlex.Dialogs.SelectControl;
            if (control != null)
                global::h.ControlValueSetter.A(control, ConnectionModel.GapWidth.ToString(CultureInfo.InvariantCulture));
        }
        private void UpdateSegmentSelector()
        {
            TFlex.Dialogs.SelectControl control = selector;
            if (control != null)
                global::h.ControlValueSetter.A(control, ConnectionModel.Label().ToString());
        }
        private void UpdateShapeChoice()
        {
            // Rebuilds the items first, so the model's current shape can be selected even after
            // the set of available shapes has changed.
            RefreshShapeItems();
            string text = global::c.TextFormatter.A(ConnectionModel.IsVisible());
            TFlex.Dialogs.SelectControl control = nameChoice?.A() as TFlex.Dialogs.SelectControl;
            if (control != null)
                global::h.ControlValueSetter.A(control, text);
        }
        private void RefreshShapeItems()
        {
            TFlex.Dialogs.SelectControl control = nameChoice?.A() as TFlex.Dialogs.SelectControl;
            if (control != null)
            {
                // The current selection is read before Clear, because clearing the items loses it.
                string selected = control.SelectedItem?.Tag as string;
                control.Items.Clear();
                RodConnections.HoleShape[] shapes = ConnectionModel.Width();
                System.Collections.Generic.List<string> texts = new System.Collections.Generic.List<string>();
                foreach (RodConnections.HoleShape shape in shapes)
                {
                    string text = global::c.TextFormatter.A(shape);
                    texts.Add(text);
                }
                global::H.CollectionHelper.A(control.Items, texts);
                bool restored = false;
                // The old selection is restored only if its text still parses to a shape that is
                // in the new list. Example: the old shape is no longer offered and the list is
                // [s1, s2], so s1's text is selected instead. An empty list leaves nothing
                // selected.
                if (!System.String.IsNullOrEmpty(selected))
                {
                    RodConnections.HoleShape? previous = ParseEnum<RodConnections.HoleShape>(selected);
                    if (previous.HasValue && System.Linq.Enumerable.Contains(shapes, previous.Value))
                    {
                        global::h.ControlValueSetter.A(control, selected);
                        restored = true;
                    }
                }
                if (!restored && shapes.Length != 0)
                {
                    string first = global::c.TextFormatter.A(shapes[0]);
                    global::h.ControlValueSetter.A(control, first);
                }
            }
        }
        private void UpdatePatternChoice()
        {
            string text = global::c.TextFormatter.A(ConnectionModel.IsLocked);
            TFlex.Dialogs.SelectControl control = typeChoice?.A() as TFlex.Dialogs.SelectControl;
            if (control != null)
                global::h.ControlValueSetter.A(control, text);
        }
        /// <summary>
        /// The count grid, options frame, toggle frame and value frame all follow HasTopFlange.
        /// </summary>
        private void UpdateFrameVisibility()
        {
            if (ConnectionModel == null)
                return;
            bool visible = ConnectionModel.HasTopFlange;
            if (connectionGrid != null)
                connectionGrid.A().IsVisible = visible;
            if (parameterFrameBase != null)
                parameterFrameBase.IsVisible = visible;
            if (toggleFrame != null)
                toggleFrame.IsVisible = visible;
            if (gridFrame != null)
                gridFrame.IsVisible = visible;
        }
        private void UpdateRangeVisibility()
        {
            if (ConnectionModel == null)
                return;
            bool visible = ConnectionModel.HasSideFlange;
            if (rangeEditor != null)
                rangeEditor.A().IsVisible = visible;
            // toggleFrame follows HasSideFlange only while HasTopFlange is true. Otherwise it
            // keeps the hidden state that UpdateFrameVisibility gave it. Example: with top true
            // and side false, the frame rule shows it and this line then hides it.
            if (toggleFrame != null && ConnectionModel.HasTopFlange)
                toggleFrame.IsVisible = visible;
        }
        /// <summary>
        /// Each setter writes one model property and is reached only through the handlers from
        /// BindParameter. firstValueField feeds CoverWidth, and the other fields follow the order
        /// in BindParameterHandlers.
        /// </summary>
        private void SetCoverWidth(double value)
        {
            ConnectionModel.CoverWidth = value;
        }
        private void SetCoverHeight(double value)
        {
            ConnectionModel.CoverHeight = value;
        }
        private void SetSpacingX(double value)
        {
            ConnectionModel.SpacingX = value;
        }
        private void SetSpacingY(double value)
        {
            ConnectionModel.SpacingY = value;
        }
        private void SetPlateWidth(double value)
        {
            ConnectionModel.PlateWidth = value;
        }
        private void SetPlateHeight(double value)
        {
            ConnectionModel.PlateHeight = value;
        }
        private void SetBoltSpacing(double value)
        {
            ConnectionModel.BoltSpacing = value;
        }
        private void SetBoltOffset(double value)
        {
            ConnectionModel.BoltOffset = value;
        }
        private void SetEdgeDistance(double value)
        {
            ConnectionModel.EdgeDistance = value;
        }
    }
}
