namespace WELBETOR.RalreRio.Plugins.Documentation.Ui.Controls.ReportItems
{
    using App.ReportEngine;
    using System.Windows.Controls;

    /// <summary>
    /// Represents the UserControl for report contents table.
    /// </summary>
    public partial class ReportItemsTable : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Initializes a new instance of <see cref="ReportItemsTable"/>.
        /// </summary>
        public ReportItemsTable()
        {
            this.InitializeComponent();

            // DataContext must be set before the header texts are read through GetViewModel.
            this.DataContext = new ItemTable();

            this.PositionHeaderBlock.Text = this.GetViewModel().PositionHeaderText;
            this.NameHeaderBlock.Text = this.GetViewModel().NameHeaderText;
            this.CountHeaderBlock.Text = this.GetViewModel().CountHeaderText;
        }

        /// <summary>
        /// Gets the view model associated with this UserControl.
        /// </summary>
        /// <returns><see cref="ItemTable"/> if it exists; otherwise, <c>null</c>.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "StyleCop.CSharp.LayoutRules",
            "SA1500:BracesForMultiLineStatementsMustNotShareLine",
            Justification = "WPF Obfuscations")]
        public ItemTable GetViewModel()
        {
            return this.DataContext as ItemTable;
        }

        private void Table_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The grid allows single selection only, so only the first added item matters. A pure
            // deselection adds nothing and is not forwarded.
            if (e.AddedItems.Count > 0)
            {
                // A row that is not an ItemRow is forwarded as null.
                var row = e.AddedItems[0] as ItemRow;
                // The null check skips the event if DataContext has been replaced by something
                // other than an ItemTable.
                this.GetViewModel()?.RaiseSelectionChanged(row);
            }
        }
    }
}
