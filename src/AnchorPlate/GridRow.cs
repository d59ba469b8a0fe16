using System.Collections.Generic;
using TFlex.Dialogs;

namespace AnchorPlate
{
    /// <summary>
    /// A row of a table (ChoiceGroup): its cells' controls can be enabled or disabled together (Enable, Disable) and the
    /// row shown or hidden (Show, Hide: the panels' SetRowVisible and ShowRow/HideRows).
    /// </summary>
    public abstract class GridRow
    {
        public abstract IList<CellItem> GetCells();

        public bool IsVisible { get; private set; } = true;

        public bool IsEnabled { get; private set; } = true;

        public void Enable() => SetEnabled(true);

        public void Disable() => SetEnabled(false);

        public void Show() => SetVisible(true);

        public void Hide() => SetVisible(false);

        private void SetEnabled(bool value)
        {
            IsEnabled = value;
            foreach (CellItem cell in GetCells())
                cell.GetControl().IsEnabled = value;
        }

        private void SetVisible(bool value)
        {
            IsVisible = value;
            foreach (CellItem cell in GetCells())
                cell.GetControl().IsVisible = value;
        }
    }
}
