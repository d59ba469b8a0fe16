using System;
using TFlex.Dialogs;

namespace N
{
    /// <summary>
    /// The fill command's dimension editor: the dimension kind of the step
    /// as a choice (set by the command through GetKindSlot(), or chosen by the user, which is reported), with its sizes and the
    /// document kind it is shown on; it belongs to the command's document context.
    /// </summary>
    public class DimensionEditor : IDimensionControl
    {
        private readonly E.DocumentContext context;
        private readonly SelectControl kinds = new SelectControl();
        private readonly DimensionSettings settings = new DimensionSettings();
        private readonly DimensionSettings.ValueSlot document = new DimensionSettings.ValueSlot();
        private readonly DimensionSettings.ValueSlot kind = new DimensionSettings.ValueSlot();
        private EventHandler<I.DirectionKinds.DimensionArgs> changed;

        public DimensionEditor(E.DocumentContext context)
        {
            this.context = context;
            foreach (I.DirectionKinds.DimensionArgs item in Enum.GetValues(typeof(I.DirectionKinds.DimensionArgs)))
                kinds.Items.Add(new SelectControlItem(item.ToString(), item.ToString()) { Tag = item });
            kinds.SelectedIndex = 0;
            kind.SetKind(I.DirectionKinds.DimensionArgs.Default);
            kinds.SelectedItemChanged += (sender, args) =>
            {
                if (kinds.SelectedItem?.Tag is I.DirectionKinds.DimensionArgs value && !Equals(kind.Kind, value))
                {
                    kind.SetKind(value);
                    changed?.Invoke(this, value);
                }
            };
        }

        void IDimensionControl.AddDimensionChanged(EventHandler<I.DirectionKinds.DimensionArgs> handler) => changed += handler;

        BaseControl IDimensionControl.GetControl() => kinds;

        I.DirectionKinds.DimensionArgs IDimensionControl.GetDimension() => (I.DirectionKinds.DimensionArgs)kind.Kind;

        DimensionSettings.ValueSlot IDimensionControl.GetKindSlot() => kind;

        DimensionSettings IDimensionControl.GetSettings() => settings;

        DimensionSettings.ValueSlot IDimensionControl.GetDocumentSlot() => document;
    }
}
