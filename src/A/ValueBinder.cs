using System;
using System.Collections.Generic;
using System.Windows.Controls;
using App.Commands;
using App.Controls;
using TFlex.Model;

namespace A
{
    /// <summary>
    /// The fields of a railing dialog and what they are bound to: 024's ControlBindings (built with the handlers of a
    /// field's focus got, focus lost and changes applied), under the names 006's panels call. A(label, hint, parameter,
    /// tag, out field) / CreateRow makes a row of a numeric field bound to the parameter, CreateTextRow(label, hint, text, tag, out
    /// text row) one of a text input; aX/Items is what it keeps for each field (name, value, row); A/a/GetValue(field)
    /// the value entered; a/SetEnabled(field, flag) enables or disables the field's row, A/SetVisible(field, flag)
    /// shows or hides it (the compact binder hides its unused rows by A(field, false)). A()/GetLabelWidth() and b()/GetFieldWidth() are the column weights and headers its rows are
    /// laid out with (label, hint, input).
    /// </summary>
    public class ValueBinder : ControlBindings
    {
        private readonly Dictionary<WrappedControlBase, BoundField> fields = new Dictionary<WrappedControlBase, BoundField>();

        public ValueBinder(EventHandler gotFocus, EventHandler lostFocus, EventHandler changesApplied)
            : base(gotFocus, lostFocus, changesApplied)
        {
        }

        public Dictionary<WrappedControlBase, BoundField> aX => fields;

        public Dictionary<WrappedControlBase, BoundField> Items => fields;

        public static WeightCollection A() => CreateSkewedWeights();

        public static WeightCollection GetLabelWidth() => CreateSkewedWeights();

        public static string[] b() => GetTripleLabels();

        public static string[] GetFieldWidth() => GetTripleLabels();

        public a.BindingRow A(string label, string hint, Parameter parameter, object tag, out a.BindableElement field)
        {
            // Numeric inputs are built in millimetres, as 024's rows are.
            field = new a.BindableElement(parameter, TFlex.Application.Units.CommonUnits.Milimeter, tag);
            List<ControlBase> cells = new List<ControlBase> { new a.ItemLabel(label), new a.ItemLabel(hint), field };
            a.BindingRow row = new a.BindingRow(cells);
            RegisterParameter(hint, field, parameter, row);
            fields[field] = new BoundField(hint, new App.Controls.ParameterItem(parameter), row);
            return row;
        }

        public a.BindingRow CreateRow(string label, string hint, Parameter parameter, object tag, out a.BindableElement field) => A(label, hint, parameter, tag, out field);

        public a.BindingRow CreateTextRow(string label, string hint, string text, NamedValue tag, out TextRow textRow)
        {
            TextRow input = new TextRow(tag, text);
            ValueBox value = new ValueBox(text);
            a.BindingRow row = new a.BindingRow(new a.ItemLabel(label), new a.ItemLabel(hint), input);
            input.AddTextChangedHandler((sender, e) => value.SetText(input.GetText()));
            fields[input] = new BoundField(hint, value, row);
            textRow = input;
            return row;
        }

        public double A(a.BindableElement field) => GetParameterValue(field);

        public double a(a.BindableElement field) => GetParameterValue(field);

        public double GetValue(a.BindableElement field) => GetParameterValue(field);

        public void A(WrappedControlBase field, bool visible) => SetVisible(field, visible);

        public void a(WrappedControlBase field, bool enabled) => SetEnabled(field, enabled);

        public void SetEnabled(WrappedControlBase field, bool enabled)
        {
            a.BindingRow row = fields[field].b();
            if (enabled)
                row.Enable();
            else
                row.Disable();
        }

        public void SetVisible(WrappedControlBase field, bool visible)
        {
            a.BindingRow row = fields[field].b();
            if (visible)
                row.Show();
            else
                row.Hide();
        }
    }
}
