using System;
using System.Collections.Generic;
using App.Commands;
using App.Controls;
using TFlex.Model;
using a;

namespace A
{
    /// <summary>
    /// The binder of 013's dialog tabs: 024's ControlBindings (the three handlers: focus got, focus lost, changes
    /// applied) under the tabs' names. A(label, caption, parameter, name, ref field) makes a numeric row, the two
    /// toggle overloads a toggle row with a numeric field or a choice (as AddParameterControl, AddCheckParameterGroup
    /// and AddCheckSelectGroup make them, with the tabs' field types); aX is the table of bound fields, A(field) the
    /// parameter a field edits; A() and C() are the tables' column weights and headers.
    /// </summary>
    public class ParameterBinder : ControlBindings
    {
        public ParameterBinder(EventHandler gotFocus, EventHandler lostFocus, EventHandler changesApplied)
            : base(gotFocus, lostFocus, changesApplied)
        {
        }

        public Dictionary<WrappedControlBase, BindingEntry<WrappedControlBase, ItemBase>> aX => Entries;

        public static WeightCollection A() => CreateSkewedWeights();

        public static string[] C() => GetTripleLabels();

        public Parameter A(NumericBinding binding) => GetParameter(binding);

        public TableRow A(string label, string caption, Parameter parameter, string name, ref NumericBinding binding)
        {
            binding = new NumericBinding(parameter, TFlex.Application.Units.CommonUnits.Milimeter, name);
            var cells = new List<ControlBase> { new TextLabelControl(label), binding };
            if (!string.IsNullOrEmpty(caption))
                cells.Insert(1, new TextLabelControl(caption));
            TableRow row = new TableRow(cells);
            RegisterParameter(caption, binding, parameter, row);
            return row;
        }

        public TableRow A(string checkText, bool isChecked, string caption, Parameter parameter, string name, ref ToggleBinding toggle, ref TargetBinding target, ref NumericBinding binding)
        {
            toggle = new ToggleBinding(checkText, isChecked);
            target = new TargetBinding(caption);
            binding = new NumericBinding(parameter, TFlex.Application.Units.CommonUnits.Milimeter, name);
            TableRow row = new TableRow(toggle, target, binding);
            Register(checkText, toggle, null, row);
            RegisterParameter(caption, binding, parameter, row);
            return row;
        }

        public TableRow A<T>(string checkText, bool isChecked, string caption, IDictionary<string, T> items, int index, string name, ref ToggleBinding toggle, ref TargetBinding target, ref SelectBinding<T> select)
        {
            toggle = new ToggleBinding(checkText, isChecked);
            target = new TargetBinding(caption);
            select = new SelectBinding<T>(items, index, name);
            TableRow row = new TableRow(toggle, target, select);
            Register(checkText, toggle, null, row);
            object tag = (select.GetControl() as TFlex.Dialogs.SelectControl)?.SelectedItem?.Tag;
            Register(caption, select, new ValueItem<T>(tag is T value ? value : default(T)), row);
            return row;
        }

        private void Register(string name, WrappedControlBase control, ItemBase value, TableRow row)
        {
            var entry = new BindingEntry<WrappedControlBase, ItemBase>();
            entry.SetName(name);
            entry.SetKey(control);
            entry.SetValue(value);
            entry.SetGroup(row);
            Entries.Add(control, entry);
        }
    }
}
