using System;
using System.Linq;
using D;
using TFlex.Dialogs;

namespace a
{
    /// <summary>
    /// The choice of a beam section's fix point in 038's object panel: one item a
    /// fix point kind; setting the kind selects its item, choosing an item raises the kind chosen.
    /// </summary>
    public class ObjectSelectorControl
    {
        private readonly SelectControl control;
        private readonly FixPointKind[] kinds = (FixPointKind[])Enum.GetValues(typeof(FixPointKind));
        private EventHandler<ObjectEventArgs> kindChosen;

        public ObjectSelectorControl()
        {
            control = new SelectControl(nameof(ObjectSelectorControl), SelectControlMode.ComboBox);
            foreach (FixPointKind kind in kinds)
                control.Items.Add(new SelectControlItem(kind.ToString(), kind.ToString()));
            control.SelectedItemChanged += (sender, e) =>
            {
                if (control.SelectedIndex >= 0)
                    kindChosen?.Invoke(this, new ObjectEventArgs(kinds[control.SelectedIndex]));
            };
        }

        public SelectControl A() => control;

        public void A(FixPointKind kind) => control.SelectedIndex = Array.IndexOf(kinds, kind);

        public void A(EventHandler<ObjectEventArgs> handler) => kindChosen += handler;
    }
}
