/*
 * Wires the report settings view to a new ReportSettingsViewModel that it creates as its data
 * context. The constructor fills in localized captions and loads both combo boxes with the item
 * arrays and defaults the view model supplies. The combo boxes report selection changes through
 * handlers that pass the chosen item back to the view model, which stores its value. A folder
 * dialog writes the chosen DSTV export directory into the view model.
 */
namespace WELBETOR.RalreRio.Plugins.Documentation.Ui.Controls.ReportSettings
{
    using System;
    using Presentation.Controls;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Forms;
    using App.ReportEngine;
    using WELBETOR.RalreRio.Presentation.Controls.Contracts;

    /// <summary>
    /// Represents the UserControl for report settings.
    /// </summary>
    public partial class ReportSettingsControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Initializes a new instance of <see cref="ReportSettingsControl"/>.
        /// </summary>
        public ReportSettingsControl()
        {
            this.InitializeComponent();
            // GetViewModel casts DataContext, so the assignment must come before any GetViewModel
            // call below; otherwise those calls would get null.
            this.DataContext = new ReportSettingsViewModel();

            this.ShowHiddenEdgesCheckBox.Content = StringResources.LocalizedTextX;
            this.AlignStandardsCheckBox.Content = StringResources.LocalizedTextBLower;

            // The default digit item is the second array entry, whose value is 1, and the caption
            // column gets a fixed width of 120.
            this.DecimalDigitsComboBox.GetViewModel().FillItems(StringResources.LocalizedTextGLower, this.GetViewModel().GetDigitItems(), this.GetViewModel().GetDefaultDigitItem(), new GridLength(120));
            // The handler is attached only after FillItems, so a selection made while filling is
            // not routed here.
            this.DecimalDigitsComboBox.GetViewModel().AddSelectionChangedEventHandler(this.DecimalDigitsComboBox_SelectionChanged);
            this.EnableDstvExportCheckBox.Content = StringResources.LocalizedTextMLower;

            this.DstvExportGroupBox.Header = StringResources.LocalizedTextK;
            this.ExportFormatLabel.Text = StringResources.LocalizedTextKLower;
            // The caption is left empty because ExportFormatLabel shows it, and the caption column
            // sizes automatically.
            this.ExportFormatComboBox.GetViewModel().FillItems(string.Empty, this.GetViewModel().GetFormatItems(), this.GetViewModel().GetDefaultFormatItem(), new GridLength(0, GridUnitType.Auto));
            this.ExportFormatComboBox.GetViewModel().AddSelectionChangedEventHandler(this.ExportFormatComboBox_SelectionChanged);
            this.CompanyLabel.Text = StringResources.LocalizedTextJ;
            this.UserLabel.Text = StringResources.LocalizedTextL;
            this.FilePathLabel.Text = StringResources.LocalizedTextJLower;

            this.ExportDstvOnlyCheckBox.Content = StringResources.LocalizedTextLLower;
        }

        /// <summary>
        /// Gets the view model associated with this UserControl.
        /// </summary>
        /// <returns><see cref="ReportSettingsViewModel"/> if it exists; otherwise, <c>null</c>.</returns>
        public ReportSettingsViewModel GetViewModel()
        {
            return this.DataContext as ReportSettingsViewModel;
        }

        private void DstvChooseDirectoryBrowse(object sender, RoutedEventArgs e)
        {
            // Select a directory
            using var dialog = new FolderBrowserDialog
            {
                ShowNewFolderButton = true,
            };

            // Cancelling the dialog or getting a blank path leaves the stored directory unchanged.
            if (dialog.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(dialog.SelectedPath))
            {
                this.GetViewModel().DstvExportFilePath = dialog.SelectedPath;
            }
        }

        private void DecimalDigitsComboBox_SelectionChanged(object sender, EventArgs e)
        {
            // ApplyDigitSelection casts the item value to int; picking the third item, for
            // example, sets DecimalDigits to 2.
            this.GetViewModel().ApplyDigitSelection(this.DecimalDigitsComboBox.GetViewModel().GetSelectedItem());
        }

        private void ExportFormatComboBox_SelectionChanged(object sender, EventArgs e)
        {
            this.GetViewModel().ApplyFormatSelection(this.ExportFormatComboBox.GetViewModel().GetSelectedItem());
        }
    }
}
