using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;

namespace k
{
    /// <summary>
    /// The binder of the grating preset's parameter fields: 024's ControlBindings under the panels' names. AddParameterField(label,
    /// caption, parameter, tag, ref field) makes a field (millimetres) in a row of label, caption and field, and
    /// follows its focus, edits and applied changes; aX its fields and what they edit; A(field, shown) shows or hides the
    /// field's row; a() the tables' column ratios, C() their headers.
    /// </summary>
    public class CommandBinder : App.Commands.ControlBindings
    {
        public CommandBinder(EventHandler gotFocus, EventHandler lostFocus, EventHandler changesApplied) : base(gotFocus, lostFocus, changesApplied)
        {
        }

        public BindingEntry AddParameterField(string label, string caption, Parameter parameter, ItemData tag, ref BoundItem field)
        {
            field = new BoundItem(parameter, TFlex.Application.Units.CommonUnits.Milimeter, tag);
            var row = new BindingEntry(new App.Commands.ControlBase[]
            {
                new App.Controls.TextLabelControl(label),
                new App.Controls.TextLabelControl(caption),
                field,
            });
            RegisterParameter(caption, field, parameter, row);
            return row;
        }

        public Dictionary<App.Controls.WrappedControlBase, BoundEntry> aX => Entries.ToDictionary(pair => pair.Key, pair => new BoundEntry(pair.Value));

        public void A(BoundItem field, bool shown) => SetVisibleState(field, shown);

        public static App.Commands.WeightCollection a() => CreateSkewedWeights();

        public static string[] C() => GetTripleLabels();
    }
}
