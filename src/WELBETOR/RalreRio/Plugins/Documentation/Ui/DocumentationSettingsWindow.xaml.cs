/*
 * Code-behind for the documentation settings dialog. After InitializeComponent it labels the
 * window and group boxes. It then wraps the view models of its own tree, report table and settings
 * controls in a DocumentationSettingsViewModel, which serves as DataContext. OK and Cancel only
 * set DialogResult, and GetResult packs the table and settings for the caller.
 */
namespace WELBETOR.RalreRio.Plugins.Documentation.Ui
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using App.ReportEngine;
    using App.Reports;
    using c;
    using E;
    using TFlex.Model;
    using ImageSourceConverter = ImageConversion.ImageSourceExtensions;
    [SuppressMessage("Performance", "CA1852:Seal internal types", Justification = "Used via WPF reflection or binding")]
    public partial class DocumentationSettingsWindow : Window, IDisposable
    {
        public DocumentationSettingsWindow(Document document, ModelStructure data)
        {
            InitializeComponent();
            Title = BomFieldNames.Title();
            Icon = ImageSourceConverter.ToImageSource(ImageResources.SettingsIcon);
            ProductsTreeGroupBox.Header = StringResources.LocalizedTextTLower;
            ReportItemsGroupBox.Header = StringResources.LocalizedTextU;
            ReportSettingsGroupBox.Header = StringResources.LocalizedTextULower;
            // The view model is given the controls' own view models, so the changes made in those
            // controls are the ones it and GetResult see.
            DataContext = new DocumentationSettingsViewModel(document,data,ProductsTree.GetViewModel(),ReportItemsTable.GetViewModel(),ReportSettings.GetViewModel());
            OkButton.Content = StringResources.LocalizedTextE;
            OkButton.Click += OkButtonOnClick;
            CancelButton.Content = StringResources.LocalizedTextHLower;
            CancelButton.Click += CancelButtonOnClick;
        }
        private void SelectAllCheckBox_OnChecked(object sender, RoutedEventArgs e)
        {
            ProductsTree.GetViewModel()?.SetAllChecked(true);
        }
        private void SelectAllCheckBox_OnUnchecked(object sender, RoutedEventArgs e)
        {
            ProductsTree.GetViewModel()?.SetAllChecked(false);
        }
        private void CancelButtonOnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
        private void OkButtonOnClick(object sender, RoutedEventArgs e)
        {
            // No check happens here; whatever the table and settings hold is accepted.
            DialogResult = true;
        }
        /// <summary>
        /// Null when DataContext is not a DocumentationSettingsViewModel.
        /// </summary>
        public DocumentationSettingsViewModel GetViewModel() {
            return DataContext as DocumentationSettingsViewModel;
        }
        /// <summary>
        /// Clears any part highlight left in the 3D model.
        /// </summary>
        /// <summary>The chosen items' table and the report settings, for BuildBom.</summary>
        public ExportData GetResult() => new ExportData(GetViewModel().GetReportItemsTable(), GetViewModel().GetReportSettings());

        /// <summary>
        /// Removes the 3D highlight left by the last node or row selection; nothing happens without
        /// a view model.
        /// </summary>
        public void Dispose() {
            GetViewModel()?.Dispose();
        }
    }
}
