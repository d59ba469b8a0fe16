/*
 * Code-behind for the cut stock optimization dialog. The constructor builds a fresh products tree
 * and report items table. It wraps them, with the document, model structure and initial cut
 * parameters, in a CutStockOptimizationWindowViewModel and hands that view model's parts to the
 * three child controls. OK commits pending table edits and asks the view model to accept. It then
 * either closes with a true DialogResult or shows a warning and stays open. Dispose passes on to
 * the view model.
 */
namespace WELBETOR.RalreRio.Plugins.Documentation.Ui {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Windows;
    using App.ReportEngine;
    using App.Reports;
    using c;
    using E;
    using g;
    using WELBETOR.RalreRio.Plugins.Documentation.Ui.Controls.CutStockReportItems;
    using WELBETOR.RalreRio.Plugins.Documentation.Ui.Controls.ProductsTree;
    using TFlex.Model;
    using ImageSourceConverter = ImageConversion.ImageSourceExtensions;
    using MessageBox = System.Windows.Forms.MessageBox;
    using ResourceStrings = App.Reports.ResourceStrings;

    [SuppressMessage("Performance", "CA1852:Seal internal types", Justification = "Used via WPF reflection or binding")]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public partial class CutStockOptimizationWindow : Window, IDisposable
    {
        public CutStockOptimizationWindow(
            Document document,
            ModelStructure? data,
            CutParameters initialParams,
            NameResolver groupKeyResolver)
        {
            // Checked before InitializeComponent, so a null resolver fails before any control is
            // built.
            if (groupKeyResolver == null)
                throw new ArgumentNullException(nameof(groupKeyResolver));

            InitializeComponent();

            Title = StringResources.LocalizedTextELower;
            Icon = ImageSourceConverter.ToImageSource(ImageResources.ExportIcon);

            ProductsTreeGroupBox.Header = ResourceStrings.GetResourceText03();
            ReportItemsGroupBox.Header = ResourceStrings.GetResourceText04();
            CutStockParametersGroupBox.Header = ResourceStrings.GetResourceText02();

            ProductsTreeViewModel productsTree = new();
            CutStockReportItemsTableViewModel reportItemTable = new(groupKeyResolver, initialParams);

            // DataContext must be set before the child controls are wired: Context reads it back,
            // so the three assignments below depend on it already being this view model.
            DataContext = new CutStockOptimizationWindowViewModel(document, data, initialParams, productsTree, reportItemTable);

            ProductsTree.DataContext = Context.ProductsTree;
            ReportItemsTable.DataContext = Context.ReportItemTable;
            CutStockParameters.DataContext = Context.Parameters;

            OkButton.Content = StringResources.LocalizedTextE;
            OkButton.Click += OkButtonOnClick;
            CancelButton.Content = StringResources.LocalizedTextHLower;
            CancelButton.Click += CancelButtonOnClick;
        }

        public CutStockOptimizationWindowViewModel? Context => DataContext as CutStockOptimizationWindowViewModel;

        /// <summary>
        /// Checks or unchecks every tree node; nothing happens when DataContext is not the expected
        /// view model.
        /// </summary>
        private void SelectAllCheckBox_OnChecked(object sender, RoutedEventArgs e) {
            Context?.ProductsTree.SetAllChecked(true);
        }

        private void SelectAllCheckBox_OnUnchecked(object sender, RoutedEventArgs e) {
            Context?.ProductsTree.SetAllChecked(false);
        }

        private void CancelButtonOnClick(object sender, RoutedEventArgs e) {
            DialogResult = false;
        }

        private void OkButtonOnClick(object sender, RoutedEventArgs e) {
            // Pushes any cell edit still in progress into the table, so TryAccept reads the rows
            // as the user last left them.
            ReportItemsTable.CommitPendingEdits();

            // Default closes the dialog with true; Alternate means no report item was chosen;
            // Reversed means the parameters failed validation; any other value returns with the
            // dialog still open and no message.
            switch (Context.TryAccept()) {
                default:
                    return;

                case SurfaceMode.Default:
                    DialogResult = true;
                    return;

                case SurfaceMode.Alternate:
                    MessageBox.Show(BomFieldNames.SelectCutStockElements(), BomFieldNames.Warning());
                    return;

                case SurfaceMode.Reversed:
                    ShowParameterValidationError(Context.LastParameterValidationResult);
                    return;
            }
        }

        /// <summary>
        /// Only called after validation did not succeed. Third gets the message from
        /// CutStockMinGreaterThanMax, and every other result gets the one from
        /// CutStockInputNotANumber.
        /// </summary>
        private static void ShowParameterValidationError(ModeKind result) {
            if (result == ModeKind.Third) {
                MessageBox.Show(BomFieldNames.CutStockMinGreaterThanMax(), BomFieldNames.Warning());
            }
            else {
                MessageBox.Show(BomFieldNames.CutStockInputNotANumber(), BomFieldNames.Warning());
            }
        }

        /// <summary>
        /// Clears the model highlight through the view model; nothing happens when DataContext is
        /// not that view model.
        /// </summary>
        public void Dispose() {
            Context?.Dispose();
        }
    }
}
