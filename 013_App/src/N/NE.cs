using System;
using System.Collections.Generic;
using System.Drawing;
using TFlex.Dialogs;

namespace N
{
    /// <summary>
    /// A grid of picture choices over the values of T (written for the build from its callers): each choice shows
    /// its bitmap (or its text) with its tooltip; choosing one, by the user or by A(T), raises the value-changed
    /// event with the choice's value. Choices are shown as a wrapping tool bar when wrap is set.
    /// </summary>
    internal sealed class NE<T> where T : struct
    {
        private readonly SelectControl select;
        private readonly GridControl grid;
        private readonly double? itemWidth;
        private readonly double? itemHeight;
        private EventHandler<object> valueChanged;

        public NE(bool wrap, double? itemWidth, double? itemHeight)
        {
            this.itemWidth = itemWidth;
            this.itemHeight = itemHeight;
            select = new SelectControl { Mode = SelectControlMode.ToolBar, AllowToolBarMode = true, AllowWrapToolBarMode = wrap, AllowComboBoxMode = false };
            select.SelectedItemChanged += OnSelectedItemChanged;
            grid = new GridControl();
            grid.SetDimensions(1, 1);
            grid.SetControl(0, 0, select);
        }

        public GridControl B() => grid;

        /// <summary>Replaces the choices; none is selected afterwards.</summary>
        public void A(List<m.mq> items)
        {
            select.SelectedIndex = -1;
            select.Items.Clear();
            foreach (m.mq item in items)
            {
                var choice = new SelectControlItem(item.Type.ToString(), item.Content as string ?? string.Empty) { Tag = item.Type, ToolTip = item.ToolTip, HintText = item.ToolTip };
                if (item.Content is Bitmap bitmap)
                    choice.Icon = new TFlex.Dialogs.Icon(c.IconLoader.A(Resize(bitmap)));
                select.Items.Add(choice);
            }
        }

        public void A(EventHandler<object> handler) => valueChanged += handler;

        /// <summary>Selects the choice of the value; a value with no choice clears the selection.</summary>
        public void A(T value)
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

        private Bitmap Resize(Bitmap bitmap)
        {
            if (itemWidth == null && itemHeight == null)
                return bitmap;
            return new Bitmap(bitmap, (int)(itemWidth ?? bitmap.Width), (int)(itemHeight ?? bitmap.Height));
        }

        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (e.Item?.Tag is T value)
                valueChanged?.Invoke(this, value);
        }
    }
}
