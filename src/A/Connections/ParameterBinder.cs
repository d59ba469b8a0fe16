using System;
using System.Collections.Generic;
using App.Commands;
using App.Controls;
using TFlex.Model;

namespace A.Connections
{
    /// <summary>
    /// The rod-connection panels' binder of dialog rows: 024's ControlBindings (its constructor takes the same focus
    /// got, focus lost and changes-applied handlers) under the names the panels call it by. A row is
    /// a label, a caption and the field (a parameter field, a choice); the field is handed back through ref, the row
    /// is returned for the panel's grid; a field's row is shown/enabled as a whole. The static column layouts are
    /// ControlBindings' (the letters in the order they are declared: equal, skewed and pair weights, pair and triple
    /// captions).
    /// </summary>
    public class ParameterBinder : ControlBindings
    {
        public ParameterBinder(EventHandler gotFocusHandler, EventHandler lostFocusHandler, EventHandler changesAppliedHandler)
            : base(gotFocusHandler, lostFocusHandler, changesAppliedHandler)
        {
        }

        /// <summary>A row with a parameter field (in millimetres) bound to the parameter; the field is registered with its row.</summary>
        public BindingEntry A(string label, string caption, Parameter parameter, object tag, ref a.ParameterBinding2 field)
        {
            var input = new a.ParameterBinding2(parameter, TFlex.Application.Units.CommonUnits.Milimeter, tag);
            var cells = new List<ControlBase> { new TextLabelControl(label), input };
            if (!string.IsNullOrEmpty(caption))
                cells.Insert(1, new TextLabelControl(caption));
            var row = new BindingEntry(cells);
            RegisterParameter(caption, input, parameter, row);
            field = input;
            return row;
        }

        public BindingEntry CreateParameter(string label, string caption, Parameter parameter, object tag, ref a.ParameterBinding2 field) => A(label, caption, parameter, tag, ref field);

        public BindingEntry Create(string label, string caption, Parameter parameter, object tag, ref a.ParameterBinding2 field) => A(label, caption, parameter, tag, ref field);

        public BindingEntry AddParameter(string label, string caption, Parameter parameter, object tag, ref a.ParameterBinding2 field) => A(label, caption, parameter, tag, ref field);

        public BindingEntry CreateEntry(string label, string caption, Parameter parameter, object tag, ref a.ParameterBinding2 field) => A(label, caption, parameter, tag, ref field);

        public BindingEntry CreateParameterEditor(string label, string caption, Parameter parameter, object tag, ref a.ParameterBinding2 field) => A(label, caption, parameter, tag, ref field);

        /// <summary>A row with a choice of the items (label and caption cells only when given); the choice is registered with its row.</summary>
        public BindingEntry A<T>(string label, string caption, IDictionary<string, T> items, int selectedIndex, object tag, ref a.ChoiceCell<T> choice)
        {
            var select = new a.ChoiceCell<T>(items, selectedIndex, tag);
            var cells = new List<ControlBase> { select };
            if (caption != null)
                cells.Insert(0, new TextLabelControl(caption));
            if (label != null)
                cells.Insert(0, new TextLabelControl(label));
            var row = new BindingEntry(cells);
            RegisterChoice(caption, select, row);
            choice = select;
            return row;
        }

        public BindingEntry Create<T>(string label, string caption, IDictionary<string, T> items, int selectedIndex, object tag, ref a.ChoiceCell<T> choice) => A(label, caption, items, selectedIndex, tag, ref choice);

        public BindingEntry CreateSelector<T>(string label, string caption, IDictionary<string, T> items, int selectedIndex, object tag, ref a.ChoiceCell<T> choice) => A(label, caption, items, selectedIndex, tag, ref choice);

        public BindingEntry AddChoice<T>(string label, string caption, IDictionary<string, T> items, int selectedIndex, object tag, ref a.ChoiceCell<T> choice) => A(label, caption, items, selectedIndex, tag, ref choice);

        public BindingEntry CreateEntry<T>(string label, string caption, IDictionary<string, T> items, int selectedIndex, object tag, ref a.ChoiceCell<T> choice) => A(label, caption, items, selectedIndex, tag, ref choice);

        public BindingEntry CreateChoice<T>(string label, string caption, IDictionary<string, T> items, int selectedIndex, object tag, ref a.ChoiceCell<T> choice) => A(label, caption, items, selectedIndex, tag, ref choice);

        /// <summary>Shows or hides the field's row (ControlBindings' SetVisibleState).</summary>
        public void A(WrappedControlBase field, bool state) => SetVisibleState(field, state);

        public void SetVisible(WrappedControlBase field, bool state) => SetVisibleState(field, state);

        /// <summary>Enables or disables the field's row (ControlBindings' SetEnabledState).</summary>
        public void a(WrappedControlBase field, bool state) => SetEnabledState(field, state);

        public void SetEnabled(WrappedControlBase field, bool state) => SetEnabledState(field, state);

        public void SetEditable(WrappedControlBase field, bool state) => SetEnabledState(field, state);

        /// <summary>The registered fields with their entries (the windows' name for ControlBindings' Entries).</summary>
        public Dictionary<WrappedControlBase, App.Commands.BindingEntry<WrappedControlBase, ItemBase>> aX => Entries;

        public Dictionary<WrappedControlBase, App.Commands.BindingEntry<WrappedControlBase, ItemBase>> Bindings => Entries;

        public Dictionary<WrappedControlBase, App.Commands.BindingEntry<WrappedControlBase, ItemBase>> Items => Entries;

        public static WeightCollection a() => CreateSkewedWeights();

        public static WeightCollection B() => CreatePairWeights();

        public static string[] b() => GetPairLabels();

        public static string[] C() => GetTripleLabels();

        public static WeightCollection GetLabelColumn() => a();

        public static string[] GetValueColumn() => C();

        public static WeightCollection GetDefaultStyle() => a();

        public static string[] GetValueStyle() => C();

        public static string[] GetSelectorStyle() => b();

        public static WeightCollection DefaultColumns() => a();

        public static string[] DefaultStyle() => C();



        public static WeightCollection LabelWidth() => a();

        public static string[] ControlWidth() => C();

        public static WeightCollection GetLayout() => a();

        public static string[] GetStyle() => C();
        public static WeightCollection GetUnit() => a();

        public static string[] GetNumberFormat() => C();
    }
}
