/*
 * Builds dialog table rows from labels and input controls and keeps, in Entries, one BindingEntry
 * per registered input, linking it to its row and to an item mirroring its value. The Add* methods
 * create the controls and a TableRow, then call a Register* method that adds the entry and hooks
 * event handlers. OnTextChanged and OnValueChanged look the sender up in Entries to carry new text
 * or numeric values into its item. Visibility and enabled state go through the entry's group, so a
 * whole row changes at once. Static helpers supply fixed weight sets and caption arrays from
 * ResourceStrings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Controls;
using ResourceStrings = App.Commands.Captions.ResourceStrings;

namespace App.Commands
{
    public class ControlBindings
    {
        /// <summary>
        /// The value-changed and text-changed handlers default to this class's own methods. The
        /// focus and changes-applied handlers come from the caller and are only passed on to
        /// controls.
        /// </summary>
        private System.EventHandler<TFlex.Dialogs.ValueChangedEventArgs> valueChangedHandler;
        private System.EventHandler gotFocusHandler;
        private System.EventHandler lostFocusHandler;
        private System.EventHandler changesAppliedHandler;
        private System.EventHandler<System.Windows.Controls.TextChangedEventArgs> textChangedHandler;
        /// <summary>
        /// Keyed by the control instance, and Dictionary.Add throws on a duplicate key, so each
        /// control can be registered once. Every lookup below uses the indexer, which throws
        /// KeyNotFoundException for a control not registered here.
        /// </summary>
        public readonly Dictionary<WrappedControlBase, BindingEntry<WrappedControlBase, ItemBase>> Entries = new Dictionary<WrappedControlBase, BindingEntry<WrappedControlBase, ItemBase>>();

        public ControlBindings(System.EventHandler gotFocusHandler, System.EventHandler lostFocusHandler, System.EventHandler changesAppliedHandler)
        {
            this.valueChangedHandler = new System.EventHandler<TFlex.Dialogs.ValueChangedEventArgs>(this.OnValueChanged);
            this.gotFocusHandler = gotFocusHandler;
            this.lostFocusHandler = lostFocusHandler;
            this.changesAppliedHandler = changesAppliedHandler;
            this.textChangedHandler = new System.EventHandler<System.Windows.Controls.TextChangedEventArgs>(this.OnTextChanged);
        }

        /// <summary>
        /// Keeps the TextItem of the sender's entry equal to the box's current text. The entry is
        /// added in RegisterText before this handler is attached, so the lookup finds it. Senders
        /// that are not a TextBoxControl are ignored.
        /// </summary>
        private void OnTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            TextBoxControl textBox = sender as TextBoxControl;
            if (textBox != null)
            {
                TextItem item = this.Entries[textBox].GetValue() as TextItem;
                if (item != null)
                {
                    item.SetText(textBox.GetText());
                }
            }
        }

        /// <summary>
        /// For a registered NumericInputWrapper, passes the entry's stored parameter and the
        /// wrapper's numeric control to ParameterExtensions.ReadFromControl. Other senders, and
        /// entries whose value is not a ParameterItem, are ignored.
        /// </summary>
        private void OnValueChanged(object sender, TFlex.Dialogs.ValueChangedEventArgs e)
        {
            NumericInputWrapper input = sender as NumericInputWrapper;
            if (input != null)
            {
                ParameterItem item = this.Entries[input].GetValue() as ParameterItem;
                if (item != null)
                {
                    ParameterExtensions.ReadFromControl(item.GetParameter(), input.GetNumericControl());
                }
            }
        }

        /// <summary>
        /// Swaps the handler on every text box already registered, then stores it so that text
        /// boxes registered later get it too. After a swap OnTextChanged no longer runs for those
        /// boxes, so their TextItem is updated only if the new handler does so.
        /// </summary>
        public void SetTextChangedHandler(System.EventHandler<System.Windows.Controls.TextChangedEventArgs> handler)
        {
            foreach (TextBoxControl item in from pair in this.Entries
                                            where pair.Key is TextBoxControl
                                            select pair.Key as TextBoxControl)
            {
                if (item != null)
                {
                    item.RemoveTextChangedHandler(this.textChangedHandler);
                    item.AddTextChangedHandler(handler);
                }
            }
            this.textChangedHandler = handler;
        }

        /// <summary>
        /// Precondition: input was registered through RegisterParameter, so its entry value is a
        /// ParameterItem. Otherwise the as-cast yields null and the member access throws.
        /// </summary>
        public TFlex.Model.Parameter GetParameter(NumericInputWrapper input)
        {
            return (this.Entries[input].GetValue() as ParameterItem).GetParameter().Value;
        }

        public double GetParameterValue(NumericInputWrapper input)
        {
            return this.GetParameter(input).Value;
        }

        /// <summary>
        /// Row order is label, caption, input, with the caption inserted at index 1 unless it is
        /// null or empty. The input always uses millimetres, and the entry is registered under
        /// caption, not label.
        /// </summary>
        public TableRow AddParameterControl(string label, string caption, TFlex.Model.Parameter parameter, object tag, out NumericInputWrapper input)
        {
            TFlex.Model.Units.Unit milimeter = TFlex.Application.Units.CommonUnits.Milimeter;
            TextLabelControl item = new TextLabelControl(label);
            TextLabelControl item2 = new TextLabelControl(caption);
            NumericInputWrapper numericInput = new NumericInputWrapper(parameter, milimeter, tag);
            List<ControlBase> list = new List<ControlBase>
            {
                item,
                numericInput
            };
            if (!string.IsNullOrEmpty(caption))
            {
                list.Insert(1, item2);
            }
            TableRow row = new TableRow(list);
            this.RegisterParameter(caption, numericInput, parameter, row);
            input = numericInput;
            return row;
        }

        /// <summary>
        /// Always builds three cells (label, caption and text box), even when caption is empty, and
        /// registers the box under caption with its initial text.
        /// </summary>
        public TableRow AddTextControl(string label, string caption, string text, LabelIndex labelIndex, out TextBoxControl textBox)
        {
            TextLabelControl item = new TextLabelControl(label);
            TextLabelControl item2 = new TextLabelControl(caption);
            TextBoxControl textBoxControl = new TextBoxControl(labelIndex, text);
            TableRow row = new TableRow(new ControlBase[]
            {
                item,
                item2,
                textBoxControl
            });
            this.RegisterText(caption, textBoxControl, row);
            textBox = textBoxControl;
            return row;
        }

        /// <summary>
        /// Only null, not empty, leaves out a label or caption. Inserting caption and then label at
        /// index 0 yields label, caption, select; for example, a null label with a caption set
        /// gives caption, select.
        /// </summary>
        public TableRow AddSelectControl<T>(string label, string caption, Dictionary<string, T> items, int selectedIndex, object tag, out SelectField<T> select)
        {
            TextLabelControl item = new TextLabelControl(label);
            TextLabelControl item2 = new TextLabelControl(caption);
            SelectField<T> selectField = new SelectField<T>(items, selectedIndex, tag);
            List<ControlBase> list = new List<ControlBase>
            {
                selectField
            };
            if (caption != null)
            {
                list.Insert(0, item2);
            }
            if (label != null)
            {
                list.Insert(0, item);
            }
            TableRow row = new TableRow(list);
            this.RegisterSelect<T>(caption, selectField, row);
            select = selectField;
            return row;
        }

        /// <summary>
        /// Toggle and input share one row, so SetVisibleState or SetEnabledState called with either
        /// control changes the whole row. The toggle is registered under checkText and the input
        /// under caption.
        /// </summary>
        public TableRow AddCheckParameterGroup(string checkText, bool isChecked, string caption, TFlex.Model.Parameter parameter, object tag, out ToggleField toggle, out TextLabelControl captionLabel, out NumericInputWrapper input)
        {
            toggle = new ToggleField(checkText, isChecked);
            captionLabel = new TextLabelControl(caption);
            input = new NumericInputWrapper(parameter, TFlex.Application.Units.CommonUnits.Milimeter, tag);
            TableRow row = new TableRow(new ControlBase[]
            {
                toggle,
                captionLabel,
                input
            });
            this.RegisterToggle(checkText, toggle, row);
            this.RegisterParameter(caption, input, parameter, row);
            return row;
        }

        /// <summary>
        /// Same layout and registration as AddCheckParameterGroup, with a select in place of the
        /// numeric input.
        /// </summary>
        public TableRow AddCheckSelectGroup<T>(string checkText, bool isChecked, string caption, IDictionary<string, T> items, int selectedIndex, object tag, out ToggleField toggle, out TextLabelControl captionLabel, out SelectField<T> select)
        {
            toggle = new ToggleField(checkText, isChecked);
            captionLabel = new TextLabelControl(caption);
            select = new SelectField<T>(items, selectedIndex, tag);
            TableRow row = new TableRow(new ControlBase[]
            {
                toggle,
                captionLabel,
                select
            });
            this.RegisterToggle(checkText, toggle, row);
            this.RegisterSelect<T>(caption, select, row);
            return row;
        }

        /// <summary>
        /// Toggles get no item and no handlers; the entry exists only so the toggle's row can be
        /// found for visibility and enabled state.
        /// </summary>
        private void RegisterToggle(string name, ToggleField toggle, TableRow row)
        {
            BindingEntry<WrappedControlBase, ItemBase> entry = new BindingEntry<WrappedControlBase, ItemBase>();
            entry.SetName(name);
            entry.SetKey(toggle);
            entry.SetValue(null);
            entry.SetGroup(row);
            this.Entries.Add(toggle, entry);
        }

        /// <summary>
        /// Captures the tag of the currently selected item if it is a T, else default(T). No change
        /// handler is attached here, so the ValueItem keeps the value seen at registration.
        /// </summary>
        private void RegisterSelect<T>(string name, SelectField<T> select, TableRow row)
        {
            T value = default(T);
            TFlex.Dialogs.SelectControl selectControl = select.GetControl() as TFlex.Dialogs.SelectControl;
            if (selectControl != null)
            {
                object tag = selectControl.SelectedItem?.Tag;
                if (tag is T)
                {
                    value = (T)tag;
                }
            }
            BindingEntry<WrappedControlBase, ItemBase> entry = new BindingEntry<WrappedControlBase, ItemBase>();
            entry.SetName(name);
            entry.SetKey(select);
            entry.SetValue(new ValueItem<T>(value));
            entry.SetGroup(row);
            this.Entries.Add(select, entry);
        }

        /// <summary>Registers a choice built elsewhere with its row (as AddSelectControl registers its own).</summary>
        protected void RegisterChoice<T>(string name, SelectField<T> select, TableRow row) => this.RegisterSelect<T>(name, select, row);

        /// <summary>
        /// Seeds the TextItem with the box's current text so the item is correct before any edit.
        /// </summary>
        private void RegisterText(string name, TextBoxControl textBox, TableRow row)
        {
            BindingEntry<WrappedControlBase, ItemBase> entry = new BindingEntry<WrappedControlBase, ItemBase>();
            entry.SetName(name);
            entry.SetKey(textBox);
            entry.SetValue(new TextItem(textBox.GetText()));
            entry.SetGroup(row);
            this.Entries.Add(textBox, entry);
            textBox.AddTextChangedHandler(this.textChangedHandler);
            textBox.AddGotFocusHandler(this.gotFocusHandler);
            textBox.AddLostFocusHandler(this.lostFocusHandler);
        }

        /// <summary>
        /// Unlike the row builders, this takes any IControlState as group. It hooks value-changed,
        /// focus and changes-applied handlers and turns off timed auto-apply on the input.
        /// </summary>
        protected void RegisterParameter(string name, NumericInputWrapper input, TFlex.Model.Parameter parameter, IControlState group)
        {
            BindingEntry<WrappedControlBase, ItemBase> entry = new BindingEntry<WrappedControlBase, ItemBase>();
            entry.SetName(name);
            entry.SetKey(input);
            entry.SetValue(new ParameterItem(parameter));
            entry.SetGroup(group);
            this.Entries.Add(input, entry);
            input.AddValueChangedHandler(this.valueChangedHandler);
            input.AddGotFocusHandler(this.gotFocusHandler);
            input.AddLostFocusHandler(this.lostFocusHandler);
            input.AddChangesAppliedHandler(this.changesAppliedHandler);
            input.SetAutoApplyByTimeout(false);
        }

        /// <summary>
        /// Acts on the entry's group, so every control in that row is shown or hidden together.
        /// </summary>
        public void SetVisibleState(WrappedControlBase control, bool state)
        {
            IControlState group = this.Entries[control].GetGroup();
            if (state)
            {
                group.Show();
                return;
            }
            group.Hide();
        }

        /// <summary>
        /// Same row-wide effect as SetVisibleState, applied to enabled state.
        /// </summary>
        public void SetEnabledState(WrappedControlBase control, bool state)
        {
            IControlState group = this.Entries[control].GetGroup();
            if (state)
            {
                group.Enable();
                return;
            }
            group.Disable();
        }

        /// <summary>
        /// Three equal weights that sum to 0.999, not exactly 1.
        /// </summary>
        public static WeightCollection CreateEqualWeights()
        {
            WeightCollection weights = new WeightCollection(3);
            weights.Add(new Weight(0.333));
            weights.Add(new Weight(0.333));
            weights.Add(new Weight(0.333));
            return weights;
        }

        /// <summary>
        /// Three increasing weights: 0.2 + 0.35 + 0.45 = 1.0.
        /// </summary>
        public static WeightCollection CreateSkewedWeights()
        {
            WeightCollection weights = new WeightCollection(3);
            weights.Add(new Weight(0.2));
            weights.Add(new Weight(0.35));
            weights.Add(new Weight(0.45));
            return weights;
        }

        /// <summary>
        /// Two weights: 0.1 + 0.9 = 1.0.
        /// </summary>
        public static WeightCollection CreatePairWeights()
        {
            WeightCollection weights = new WeightCollection(2);
            weights.Add(new Weight(0.1));
            weights.Add(new Weight(0.9));
            return weights;
        }

        /// <summary>
        /// Captions come from the tertiary and quaternary resource strings; GetTripleLabels puts
        /// the secondary one between them.
        /// </summary>
        public static string[] GetPairLabels()
        {
            return new string[]
            {
                Captions.ResourceStrings.GetTertiaryText(),
                Captions.ResourceStrings.GetQuaternaryText()
            };
        }

        public static string[] GetTripleLabels()
        {
            return new string[]
            {
                Captions.ResourceStrings.GetTertiaryText(),
                Captions.ResourceStrings.GetSecondaryText(),
                Captions.ResourceStrings.GetQuaternaryText()
            };
        }
    }
}
