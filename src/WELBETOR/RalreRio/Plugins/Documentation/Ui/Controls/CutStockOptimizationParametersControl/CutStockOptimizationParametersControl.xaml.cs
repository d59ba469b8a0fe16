/*
 * Code-behind for the cut stock optimization parameters panel. It sets the label texts from
 * resources and fills the template combo box with a 0° and a 90° entry, each tagged with a
 * CutPatternTemplateFile. Values flow from the view model to the controls in the Sync methods, and
 * back through the selection and Checked handlers. Each handler returns early while no view model
 * is set.
 */
using App.Reports;
using E;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using ResourceStrings = App.Reports.ResourceStrings;

namespace WELBETOR.RalreRio.Plugins.Documentation.Ui.Controls.CutStockOptimizationParametersControl
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public partial class CutStockOptimizationParametersControl
    {
        /// <summary>
        /// Here syncing waits for DataContextChanged, which fires once a view model is assigned,
        /// for example through a binding.
        /// </summary>
        public CutStockOptimizationParametersControl()
        {
            InitializeComponent();
            InitializeLocalizedTexts();
            InitializeTemplateComboBox();
            DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        /// The combo box is filled before DataContext is set. Its default selection therefore meets
        /// a null Context and can't overwrite the view model's template. Syncing then runs once,
        /// directly.
        /// </summary>
        public CutStockOptimizationParametersControl(CutStockOptimizationParameterViewModel viewModel)
        {
            InitializeComponent();
            InitializeLocalizedTexts();
            InitializeTemplateComboBox();
            DataContext = viewModel;
            SyncCutPositionRadios();
            SyncTemplateSelection();
        }

        /// <summary>
        /// Null when DataContext is missing or of another type.
        /// </summary>
        public CutStockOptimizationParameterViewModel Context { get { return DataContext as CutStockOptimizationParameterViewModel; } }

        private void InitializeLocalizedTexts()
        {
            TemplateLabel.Text = ResourceStrings.GetResourceText14();
            NumberOfDecimalPlacesLabel.Text = ResourceStrings.GetResourceText09();
            NumberOfDecimalPlacesForAnglesLabel.Text = ResourceStrings.GetResourceText08();
            CutStockStartOffsetLabel.Text = ResourceStrings.GetResourceText13();
            MinimumClampingLengthLabel.Text = ResourceStrings.GetResourceText12();
            SawBladeThicknessLabel.Text = ResourceStrings.GetResourceText01();
            CuttingPositionLabel.Text = ResourceStrings.GetResourceText06();
            BladePosLeftRadio.Content = ResourceStrings.GetResourceText07();
            BladePosCenterRadio.Content = ResourceStrings.GetResourceText05();
            DistanceBetweenCutsLabel.Text = ResourceStrings.GetResourceText10();
            MaxNumberOfCutsPerBlankLabel.Text = ResourceStrings.GetResourceText11();
        }

        private void InitializeTemplateComboBox()
        {
            // Clearing first keeps exactly the two entries, even if the combo box already held
            // items.
            TemplateComboBox.Items.Clear();
            TemplateComboBox.Items.Add(new ComboBoxItem { Content = BomFieldNames.GetTemplateText() + " 0°", Tag = CutPatternTemplateFile.ZeroDegrees });
            TemplateComboBox.Items.Add(new ComboBoxItem { Content = BomFieldNames.GetTemplateText() + " 90°", Tag = CutPatternTemplateFile.NinetyDegrees });
            // The first (0°) entry is the default until a view model supplies its template.
            TemplateComboBox.SelectedIndex = 0;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            SyncCutPositionRadios();
            SyncTemplateSelection();
        }

        private void SyncCutPositionRadios()
        {
            if (Context == null)
                return;

            // Setting both radios keeps exactly one checked. Checking one may raise its Checked
            // handler, which only writes the same value back.
            BladePosLeftRadio.IsChecked = Context.IsCutPositionLeft;
            BladePosCenterRadio.IsChecked = !Context.IsCutPositionLeft;
        }

        private void SyncTemplateSelection()
        {
            if (Context == null)
                return;

            // Selects the first entry whose tag equals the view model's template. Items that are
            // not ComboBoxItems, or whose tag is not a CutPatternTemplateFile, are skipped.
            foreach (object item in TemplateComboBox.Items)
            {
                ComboBoxItem comboBoxItem = item as ComboBoxItem;
                if (comboBoxItem == null)
                    continue;

                object obj = comboBoxItem.Tag; if (obj is CutPatternTemplateFile) { CutPatternTemplateFile tag = (CutPatternTemplateFile)obj;
                if (tag == Context.SelectedTemplate)
                {
                    TemplateComboBox.SelectedItem = comboBoxItem;
                    return;
                }
                }
            }

            // With no matching tag, the combo box falls back to the 0° entry. Through the
            // selection handler, the view model can then end up with that entry's template.
            TemplateComboBox.SelectedIndex = 0;
        }

        private void TemplateComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (Context == null)
                return;

            // SelectedItem can be null, for example after the items are cleared. The tag is then
            // null and nothing is written.
            object selectedTagObj = (TemplateComboBox.SelectedItem as ComboBoxItem)?.Tag;
            if (selectedTagObj is CutPatternTemplateFile)
            {
                CutPatternTemplateFile selectedTag = (CutPatternTemplateFile)selectedTagObj;
                Context.SelectedTemplate = selectedTag;
            }
        }

        /// <summary>
        /// Only Checked is handled: in the pair, one radio being checked settles the flag.
        /// </summary>
        private void BladePosLeftRadio_OnChecked(object sender, RoutedEventArgs e)
        {
            if (Context != null)
                Context.IsCutPositionLeft = true;
        }

        private void BladePosCenterRadio_OnChecked(object sender, RoutedEventArgs e)
        {
            if (Context != null)
                Context.IsCutPositionLeft = false;
        }
    }
}
