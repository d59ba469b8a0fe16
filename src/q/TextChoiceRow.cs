using System;
using System.Collections.Generic;
using TFlex.Dialogs;

namespace q
{
    /// <summary>
    /// A row (or column) of text choices over the values of T: choosing one,
    /// by the user or by Select(T), raises the value-changed event with the choice's value. Unless stretched, the choices
    /// keep their own width at the aligned side of the grid.
    /// </summary>
    internal sealed class TextChoiceRow<T> where T : struct
    {
        private readonly SelectControl select;
        private readonly GridControl grid;
        private EventHandler<T> valueChanged;

        public TextChoiceRow(List<m.SelectorItem> items, System.Windows.Controls.Orientation orientation, HorizontalAlignment alignment)
        {
            select = new SelectControl { Mode = orientation == System.Windows.Controls.Orientation.Horizontal ? SelectControlMode.ToolBar : SelectControlMode.RadioButton, AllowComboBoxMode = false };
            foreach (m.SelectorItem item in items)
                select.Items.Add(new SelectControlItem(item.Type.ToString(), item.Content as string ?? string.Empty) { Tag = item.Type, ToolTip = item.ToolTip, HintText = item.ToolTip });
            select.SelectedItemChanged += OnSelectedItemChanged;
            grid = new GridControl();
            if (alignment == HorizontalAlignment.Stretch)
            {
                grid.SetDimensions(1, 1);
                grid.SetControl(0, 0, select);
            }
            else
            {
                // Three columns: the choices stand in the aligned one at their own width.
                grid.SetDimensions(1, 3);
                int column = alignment == HorizontalAlignment.Left ? 0 : alignment == HorizontalAlignment.Center ? 1 : 2;
                grid.SetControl(0, column, select);
                grid.SetAutoWidth(column);
            }
        }

        public GridControl GetControl() => grid;

        public void AddValueChanged(EventHandler<T> handler) => valueChanged += handler;

        /// <summary>Selects the choice of the value; a value with no choice clears the selection.</summary>
        public void Select(T value)
        {
            int index = 0;
            foreach (SelectControlItem item in select.Items)
            {
                if (Equals(item.Tag, value))
                {
                    select.SelectedIndex = index;
                    return;
                }
                index++;
            }
            select.SelectedIndex = -1;
        }

        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (e.Item?.Tag is T value)
                valueChanged?.Invoke(this, value);
        }
    }
}
