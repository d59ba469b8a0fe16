using System;
using System.Collections.Generic;
using System.Drawing;
using TFlex.Dialogs;

namespace m
{
    /// <summary>
    /// A grid of picture choices over the values of T: each choice shows its bitmap (or its text) with its tooltip;
    /// choosing one, by the user or by
    /// Select, raises ValueChanged with the choice's value. Choices are shown as a wrapping tool bar when wrap is set.
    /// </summary>
    public sealed class KindSelector<T> where T : struct
    {
        private readonly SelectControl select;
        private readonly GridControl grid;
        private readonly double? itemWidth;
        private readonly double? itemHeight;

        public KindSelector(bool wrap, double? itemWidth = null, double? itemHeight = null)
        {
            this.itemWidth = itemWidth;
            this.itemHeight = itemHeight;
            select = new SelectControl { Mode = SelectControlMode.ToolBar, AllowToolBarMode = true, AllowWrapToolBarMode = wrap, AllowComboBoxMode = false };
            select.SelectedItemChanged += OnSelectedItemChanged;
            grid = new GridControl();
            grid.SetDimensions(1, 1);
            grid.SetControl(0, 0, select);
        }

        /// <summary>The control that holds the choices.</summary>
        public GridControl Control => grid;

        /// <summary>Raised with the chosen value.</summary>
        public event EventHandler<object> ValueChanged;

        /// <summary>Replaces the choices; none is selected afterwards.</summary>
        public void SetItems(List<SelectorItem> items)
        {
            select.SelectedIndex = -1;
            select.Items.Clear();
            foreach (SelectorItem item in items)
            {
                var choice = new SelectControlItem(item.Type.ToString(), item.Content as string ?? string.Empty) { Tag = item.Type, ToolTip = item.ToolTip, HintText = item.ToolTip };
                if (item.Content is Bitmap bitmap)
                    choice.Icon = ToIcon(bitmap);
                select.Items.Add(choice);
            }
        }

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

        /// <summary>The picture the value's choice shows; a value with no choice is left alone.</summary>
        public void SetImage(object value, Bitmap image)
        {
            foreach (SelectControlItem item in select.Items)
            {
                if (Equals(item.Tag, value))
                    item.Icon = ToIcon(image);
            }
        }

        private TFlex.Dialogs.Icon ToIcon(Bitmap bitmap) => new TFlex.Dialogs.Icon(c.IconLoader.A(Resize(bitmap)));

        private Bitmap Resize(Bitmap bitmap)
        {
            if (itemWidth == null && itemHeight == null)
                return bitmap;
            return new Bitmap(bitmap, (int)(itemWidth ?? bitmap.Width), (int)(itemHeight ?? bitmap.Height));
        }

        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (e.Item?.Tag is T value)
                ValueChanged?.Invoke(this, value);
        }
    }
}
