using System;
using TFlex.Dialogs;

namespace BeamOnPathFavorites
{
    /// <summary>
    /// The choice of the input set (the section variant) of the beams on a path (in the
    /// elements panel): a list of the variants; the value set from the code is shown (added when new) and raises nothing,
    /// the user's choice raises ValueChanged with it.
    /// </summary>
    internal class ValueChannel
    {
        private readonly SelectControl selector = new SelectControl();

        private bool isUpdating;

        private EventHandler<ValidationArgs> valueChanged;

        public ValueChannel()
        {
            selector.SelectedItemChanged += OnSelectedItemChanged;
        }

        public BaseControl GetControl() => selector;

        public string GetValue() => selector.SelectedItem?.Text ?? string.Empty;

        public void SetValue(string value)
        {
            isUpdating = true;
            int index = -1;
            for (int i = 0; i < selector.Items.Count; i++)
                if (selector.Items[i].Text == value)
                    index = i;
            if (index < 0)
            {
                selector.Items.Add(new SelectControlItem(value, value));
                index = selector.Items.Count - 1;
            }
            selector.SelectedIndex = index;
            isUpdating = false;
        }

        public void AddValueChanged(EventHandler<ValidationArgs> handler) => valueChanged += handler;

        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (!isUpdating)
                valueChanged?.Invoke(this, new ValidationArgs(GetValue()));
        }
    }
}
