using System;
using D;
using TFlex.Dialogs;

namespace BendedMetalFavorites
{
    /// <summary>
    /// The bent beam's panel "joining of the elements" (in the editor): a choice of
    /// the section's point the beam is fixed by on its line; choosing one raises JoinChanged with it, setting one from the
    /// code does not.
    /// </summary>
    public class JoinPanel
    {
        private readonly SelectControl selector = new SelectControl();

        private readonly GridControl grid = new GridControl(string.Empty, 1, 1);

        private bool isUpdating;

        public JoinPanel()
        {
            selector.Label = N.Labels.FixPointCaption();
            foreach (FixPointKind kind in Enum.GetValues(typeof(FixPointKind)))
                selector.Items.Add(new SelectControlItem(kind.ToString(), kind.ToString()) { Tag = kind });
            selector.SelectedItemChanged += OnSelectedItemChanged;
            grid.SetControl(0, 0, selector);
        }

        public event EventHandler<JoinChangedEventArgs> JoinChanged;

        public BaseControl GetControl() => grid;

        public FixPointKind GetFixPoint() => selector.SelectedItem?.Tag is FixPointKind kind ? kind : FixPointKind.Center;

        public void SetFixPoint(FixPointKind value)
        {
            isUpdating = true;
            for (int index = 0; index < selector.Items.Count; index++)
                if (Equals(selector.Items[index].Tag, value))
                    selector.SelectedIndex = index;
            isUpdating = false;
        }

        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (!isUpdating)
                JoinChanged?.Invoke(this, new JoinChangedEventArgs(GetFixPoint()));
        }
    }
}
