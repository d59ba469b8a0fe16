namespace App.ReportEngine
{
    using g;
    using WELBETOR.RalreRio.Presentation.Controls.Contracts;
    using System.Reflection;
    using System.Windows;
    using App.Reports.Strings;

    /// <summary>
    /// Represents the view-model for the report settings user control.
    /// </summary>
    public class ReportSettingsViewModel : DependencyObject
    {
        /// <summary>
        /// ShowHiddenEdges represents whether hidden edges should be shown.
        /// </summary>
        public static readonly DependencyProperty ShowHiddenEdgesProperty = DependencyProperty.Register(
            StringTable.GetText157(),
            typeof(bool),
            typeof(ReportSettingsViewModel),
            new PropertyMetadata(false));

        /// <summary>
        /// AlignStandards represents whether standards should be aligned.
        /// </summary>
        public static readonly DependencyProperty AlignStandardsProperty = DependencyProperty.Register(
            StringTable.GetText158(),
            typeof(bool),
            typeof(ReportSettingsViewModel),
            new PropertyMetadata(false));

        /// <summary>
        /// DecimalDigits represents the number of digits after the decimal point.
        /// </summary>
        public static readonly DependencyProperty DecimalDigitsProperty = DependencyProperty.Register(
            StringTable.GetText159(),
            typeof(int),
            typeof(ReportSettingsViewModel));

        /// <summary>
        /// EnableDstvExport represents whether DSTV-Export should be enabled.
        /// </summary>
        public static readonly DependencyProperty EnableDstvExportProperty = DependencyProperty.Register(
            StringTable.GetText160(),
            typeof(bool),
            typeof(ReportSettingsViewModel),
            new PropertyMetadata(false));

        /// <summary>
        /// ExportDstvOnly represents whether DSTV-Export should only be executed.
        /// </summary>
        public static readonly DependencyProperty ExportDstvOnlyProperty = DependencyProperty.Register(
            StringTable.GetText161(),
            typeof(bool),
            typeof(ReportSettingsViewModel),
            new PropertyMetadata(true));

        /// <summary>
        /// Represents the auxiliary field for <see cref="GetSelectedFormat"/>.
        /// </summary>
        private ExportFormat selectedFormat;

        /// <summary>
        /// Each item's Value is the digit count as a boxed int, from 0 to 6. ApplyDigitSelection
        /// unboxes it as int, so every entry must stay an int.
        /// </summary>
        private readonly CustomComboBoxItemContract[] digitItems =
        {
            new CustomComboBoxItemContract(StringTable.GetText146(), 0),
            new CustomComboBoxItemContract(StringTable.GetText147(), 1),
            new CustomComboBoxItemContract(StringTable.GetText148(), 2),
            new CustomComboBoxItemContract(StringTable.GetText149(), 3),
            new CustomComboBoxItemContract(StringTable.GetText150(), 4),
            new CustomComboBoxItemContract(StringTable.GetText151(), 5),
            new CustomComboBoxItemContract(StringTable.GetText152(), 6),
        };

        /// <summary>
        /// Each item's Value must be an ExportFormat, because ApplyFormatSelection casts it
        /// directly. Item 0 is the default format.
        /// </summary>
        private readonly CustomComboBoxItemContract[] formatItems =
        {
            new CustomComboBoxItemContract(StringTable.GetText153(), ExportFormat.FLANGE_WEB_CANCEL),
            new CustomComboBoxItemContract(StringTable.GetText154(), ExportFormat.CENTRIC),
            new CustomComboBoxItemContract(StringTable.GetText155(), ExportFormat.WEB_CENTRIC),
            new CustomComboBoxItemContract(StringTable.GetText156(), ExportFormat.FLANGE_WEB_CENTRIC)
        };

        /// <summary>
        /// Initializes a new instance of <see cref="ReportSettingsViewModel"/>.
        /// </summary>
        public ReportSettingsViewModel()
        {
            this.ShowHiddenEdges = true;
            this.AlignStandards = false;
            this.EnableDstvExport = false;
            // Only the format gets an explicit start value here. DecimalDigits keeps its
            // registered default of 0, and ExportDstvOnly keeps true.
            this.SetSelectedFormat((ExportFormat)this.GetDefaultFormatItem().Value);
        }

        /// <summary>
        /// Gets a value indicating whether hidden edges should be shown.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public bool ShowHiddenEdges
        {
            get => this.GetValue(ShowHiddenEdgesProperty) is bool showHiddenEdges && showHiddenEdges;
            private set => this.SetValue(ShowHiddenEdgesProperty, value);
        }

        /// <summary>
        /// Gets a value indicating whether standards should be aligned.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public bool AlignStandards
        {
            get => this.GetValue(AlignStandardsProperty) is bool alignStandards && alignStandards;
            private set => this.SetValue(AlignStandardsProperty, value);
        }

        /// <summary>
        /// Gets a value indicating the number of digits after the decimal point.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public int DecimalDigits
        {
            // This reads as 0 when no value is set, because the property was registered without
            // metadata.
            get => this.GetValue(DecimalDigitsProperty) is int decimalDigits ? decimalDigits : 0;
            private set => this.SetValue(DecimalDigitsProperty, value);
        }

        /// <summary>
        /// Gets the value indicating whether DSTV-Export should be enabled.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public bool EnableDstvExport
        {
            get => this.GetValue(EnableDstvExportProperty) is bool enableDstvExport && enableDstvExport;
            private set => this.SetValue(EnableDstvExportProperty, value);
        }

        /// <summary>
        /// Gets or sets the value indicating whether DSTV-Export should only be executed.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public bool ExportDstvOnly
        {
            // The registered default is true. With DSTV export enabled, only-DSTV is checked
            // unless the user clears it.
            get => this.GetValue(ExportDstvOnlyProperty) is bool exportDstvOnly && exportDstvOnly;
            set => this.SetValue(ExportDstvOnlyProperty, value);
        }

        /// <summary>
        /// Gets the selected DSTV-Export format.
        /// </summary>
        /// <returns>The selected export format.</returns>
        public ExportFormat GetSelectedFormat()
        {
            return this.selectedFormat;
        }

        private void SetSelectedFormat(ExportFormat value)
        {
            this.selectedFormat = value;
        }

        /// <summary>
        /// Gets the decimal digit choices shown in the decimal digits combo box.
        /// </summary>
        /// <returns>The decimal digit items.</returns>
        public CustomComboBoxItemContract[] GetDigitItems()
        {
            return this.digitItems;
        }

        /// <summary>
        /// Gets the default value for the decimal digits combo box.
        /// </summary>
        /// <returns>The default decimal digit item.</returns>
        public CustomComboBoxItemContract GetDefaultDigitItem()
        {
            // Index 1 carries Value 1, so one decimal digit is the default. The digitItems array
            // needs at least two entries.
            return this.GetDigitItems()[1];
        }

        /// <summary>
        /// Gets the DSTV-Export formats shown in the export format combo box.
        /// </summary>
        /// <returns>The export format items.</returns>
        public CustomComboBoxItemContract[] GetFormatItems()
        {
            return this.formatItems;
        }

        /// <summary>
        /// Gets the default value for the export format combo box.
        /// </summary>
        /// <returns>The default export format item.</returns>
        public CustomComboBoxItemContract GetDefaultFormatItem()
        {
            // Index 0 carries FLANGE_WEB_CANCEL. The constructor also calls this, so the array
            // must never be empty.
            return this.GetFormatItems()[0];
        }

        /// <summary>
        /// Sets the value of <see cref="DecimalDigits"/>.
        /// </summary>
        /// <param name="item">The item selected in the decimal digits combo box.</param>
        public void ApplyDigitSelection(CustomComboBoxItemContract item)
        {
            // A null item throws here. The cast also throws if Value is not a boxed int.
            this.DecimalDigits = (int)item.Value;
        }

        /// <summary>
        /// Sets the selected DSTV-Export format.
        /// </summary>
        /// <param name="item">The item selected in the export format combo box.</param>
        public void ApplyFormatSelection(CustomComboBoxItemContract item)
        {
            // This is stored in a plain field, not a dependency property, so bindings are not
            // notified of the change.
            this.SetSelectedFormat((ExportFormat)item.Value);
        }

        /// <summary>
        /// DstvExportCompany represents the company name used for DSTV-Export.
        /// </summary>
        public static readonly DependencyProperty DstvExportCompanyProperty = DependencyProperty.Register(
            StringTable.GetText162(),
            typeof(string),
            typeof(ReportSettingsViewModel));

        /// <summary>
        /// Gets or sets the company name used for DSTV-Export.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public string DstvExportCompany
        {
            get => this.GetValue(DstvExportCompanyProperty) as string;
            set => this.SetValue(DstvExportCompanyProperty, value);
        }

        /// <summary>
        /// DstvExportUser represents the user name used for DSTV-Export.
        /// </summary>
        public static readonly DependencyProperty DstvExportUserProperty = DependencyProperty.Register(
            StringTable.GetText163(),
            typeof(string),
            typeof(ReportSettingsViewModel));

        /// <summary>
        /// Gets or sets the user name used for DSTV-Export.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public string DstvExportUser
        {
            get => this.GetValue(DstvExportUserProperty) as string;
            set => this.SetValue(DstvExportUserProperty, value);
        }

        /// <summary>
        /// DstvExportFilePath represents the DSTV-Export target directory.
        /// </summary>
        public static readonly DependencyProperty DstvExportFilePathProperty = DependencyProperty.Register(
            StringTable.GetText164(),
            typeof(string),
            typeof(ReportSettingsViewModel));

        /// <summary>
        /// Gets or sets the DSTV-Export target directory.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public string DstvExportFilePath
        {
            get => this.GetValue(DstvExportFilePathProperty) as string;
            // The setter is internal. In the shown code it is set only by the folder browse
            // handler.
            internal set => this.SetValue(DstvExportFilePathProperty, value);
        }
    }
}
