/*
 * Code-behind for the report items grid. It copies the column header texts from the view model
 * whenever the DataContext changes or the control loads. It passes a newly selected row to the
 * view model's SelectRow.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace WELBETOR.RalreRio.Plugins.Documentation.Ui.Controls.CutStockReportItems
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public partial class CutStockReportItemsTable
    {
        public CutStockReportItemsTable()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
            Loaded += OnLoaded;
        }

        public CutStockReportItemsTable(CutStockReportItemsTableViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            DataContextChanged += OnDataContextChanged;
            Loaded += OnLoaded;
            BindColumnHeaders();
        }

        public CutStockReportItemsTableViewModel Context { get { return DataContext as CutStockReportItemsTableViewModel; } }

        /// <summary>
        /// Commits the cell first and then the row, so a value still being edited reaches the bound
        /// row. Callers should run this before reading the rows or blanks. The null checks cover
        /// the time before the grid exists.
        /// </summary>
        public void CommitPendingEdits()
        {
            ItemsDataGrid?.CommitEdit(DataGridEditingUnit.Cell, true);
            ItemsDataGrid?.CommitEdit(DataGridEditingUnit.Row, true);
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            BindColumnHeaders();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            BindColumnHeaders();
        }

        private void BindColumnHeaders()
        {
            if (Context == null)
                return;

            PositionHeader.Text = Context.PositionHeaderText;
            NameHeader.Text = Context.NameHeaderText;
            MaterialHeader.Text = Context.MaterialHeaderText;
            CountHeader.Text = Context.CountHeaderText;
            BlankLengthHeader.Text = Context.BlankLengthHeaderText;
        }

        private void Selector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first newly selected row is used. A deselection, which adds no items, does
            // nothing.
            if (e.AddedItems.Count > 0 && e.AddedItems[0] is CutStockReportItemTableRow row)
                Context?.SelectRow(row);
        }
    }
}
