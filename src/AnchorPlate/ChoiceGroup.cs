using TFlex.Dialogs;

namespace AnchorPlate
{
    /// <summary>
    /// A table of rows (ControlRow) in the host's grid control: its columns take the widths given, each row's cells
    /// fill its columns in order; the first header names it. Its callers add the rows (AddRows, or A) and place
    /// the table's control (Control, or A()).
    /// </summary>
    public class ChoiceGroup
    {
        private readonly TableModel model;
        private readonly LengthList columns;
        private readonly GridControl grid;

        public ChoiceGroup(TableModel model, LengthList columns, int rowCount, params string[] headers)
        {
            this.model = model;
            this.columns = columns;
            grid = new GridControl(headers.Length > 0 ? headers[0] : string.Empty, rowCount, columns.Count);
            foreach (Ratio column in columns)
                grid.WidthRatios.Add(column.Value);
        }

        public void AddRows(GridRow[] rows)
        {
            foreach (GridRow row in rows)
            {
                int index = model.Rows.Count;
                model.Rows.Add(row);
                if (grid.RowCount <= index)
                    grid.SetDimensions(index + 1, columns.Count);
                for (int column = 0; column < row.GetCells().Count && column < columns.Count; column++)
                    grid.SetControl(index, column, row.GetCells()[column].GetControl());
            }
        }

        public void A(GridRow[] rows) => AddRows(rows);

        public GridControl Control() => grid;

        public GridControl A() => grid;
    }
}
