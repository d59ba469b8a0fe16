/*
 * Shows a TextBoxViewModel through bindings. Setting the view model dependency property makes that
 * object the DataContext and subscribes to its PropertyChanged. The multi-line, editable and
 * read-only flags are applied in code to the two labels and the input box, first when the view
 * model is attached and again whenever one of them changes. The Get/Set wrappers forward to the
 * current view model, and GetInputAsDouble parses the box's text with the invariant culture.
 */
namespace WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.CustomTextBox
{
    using System.ComponentModel;
    using System.Globalization;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using StringTable = global::Configuration.StringTable;
    using Configuration;

    public partial class CustomTextBoxControl : UserControl
    {
        /// <summary>
        /// This property is registered with a null default and OnViewModelChanged as its callback;
        /// GetViewModel and SetViewModel are its CLR accessors.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(StringTable.TableString81(), typeof(TextBoxViewModel), typeof(CustomTextBoxControl), new PropertyMetadata(null, OnViewModelChanged));

        public CustomTextBoxControl()
        {
            InitializeComponent();
        }

        public TextBoxViewModel GetViewModel() => (TextBoxViewModel)GetValue(ViewModelProperty);
        public void SetViewModel(TextBoxViewModel value) => SetValue(ViewModelProperty, value);

        private static void OnViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var self = (CustomTextBoxControl)d;

            // Detaching from the old view model stops its later changes from running the Update
            // methods, which read whatever view model is current.
            if (e.OldValue is INotifyPropertyChanged old) old.PropertyChanged -= self.OnViewModelPropertyChanged;
            if (e.NewValue is TextBoxViewModel viewmodel)
            {
                viewmodel.PropertyChanged += self.OnViewModelPropertyChanged;
                // Multi-line and read-only are applied every time, and editable only when
                // IsEditable has a value. Read-only is applied again last, so when it is true its
                // hit-test and tab-stop settings win over UpdateEditable's.
                self.UpdateMultiLine();
                self.UpdateReadonly();
                if (viewmodel.IsEditable.HasValue) self.UpdateEditable();
                if (viewmodel.IsReadonly) self.UpdateReadonly();
            }

            // Bindings in the view resolve against this, and a null view model leaves the
            // DataContext null.
            self.DataContext = e.NewValue;
        }

        /// <summary>
        /// Only three property names lead to code-behind changes; every other property reaches the
        /// view through bindings alone. The Update methods run here only when a value changes; the
        /// starting flags are applied when the view model is set.
        /// </summary>
        void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This is plain string equality on PropertyName, which SetProperty fills with the
            // setter's name, so each branch runs only when its table string equals that name
            // exactly.
            if (e.PropertyName == StringTable.TableString75())
            {
                UpdateMultiLine();
            }
            else if (e.PropertyName == StringTable.TableString76())
            {
                UpdateEditable();
            }
            else if (e.PropertyName == StringTable.TableString77())
            {
                UpdateReadonly();
            }
        }

        /// <summary>
        /// When read-only, the box turns gray, both labels and the box ignore the mouse, and the
        /// box leaves the tab order; otherwise the box is white and fully interactive.
        /// UpdateEditable sets the same hit-test and tab-stop flags, so whichever of the two runs
        /// last decides them.
        /// </summary>
        private void UpdateReadonly()
        {
            if (GetViewModel().IsReadonly)
            {
                Brush brush = Brushes.LightGray;
                this.InputTextBox.IsHitTestVisible = false;
                this.SecondLabel.IsHitTestVisible = false;
                this.FirstLabel.IsHitTestVisible = false;
                this.InputTextBox.IsTabStop = false;
                this.InputTextBox.Background = brush;
            }
            else
            {
                Brush brush = Brushes.White;
                this.InputTextBox.IsHitTestVisible = true;
                this.SecondLabel.IsHitTestVisible = true;
                this.FirstLabel.IsHitTestVisible = true;
                this.InputTextBox.IsTabStop = true;
                this.InputTextBox.Background = brush;
            }
        }

        /// <summary>
        /// Only true restores hit testing, tab stop and full opacity. False or null dims all three
        /// elements to 0.5 and blocks input.
        /// </summary>
        private void UpdateEditable()
        {
            var isEditable = GetViewModel().IsEditable;
            if (isEditable != null && isEditable == true)
            {
                this.FirstLabel.IsHitTestVisible = true;
                this.InputTextBox.IsHitTestVisible = true;
                this.SecondLabel.IsHitTestVisible = true;
                this.InputTextBox.IsTabStop = true;
                this.InputTextBox.Opacity = 1;
                this.SecondLabel.Opacity = 1;
                this.FirstLabel.Opacity = 1;
            }
            else
            {
                this.FirstLabel.IsHitTestVisible = false;
                this.InputTextBox.IsHitTestVisible = false;
                this.SecondLabel.IsHitTestVisible = false;
                this.InputTextBox.IsTabStop = false;
                this.InputTextBox.Opacity = 0.5;
                this.SecondLabel.Opacity = 0.5;
                this.FirstLabel.Opacity = 0.5;
            }
        }

        /// <summary>
        /// Multi-line makes SecondLabel 30 high with its content at the bottom; single-line makes
        /// it 20 high with its content centred.
        /// </summary>
        private void UpdateMultiLine()
        {
            if (GetViewModel().IsMultiLine)
            {
                this.SecondLabel.Height = 30;
                this.SecondLabel.VerticalContentAlignment = VerticalAlignment.Bottom;
            }
            else
            {
                SecondLabel.Height = 20;
                this.SecondLabel.VerticalContentAlignment = VerticalAlignment.Center;
            }
        }

        /// <summary>
        /// Replaces each occurrence of one table string with another, then parses with
        /// NumberStyles.Any and the invariant culture. Empty or unparsable text throws
        /// FormatException.
        /// </summary>
        public double GetInputAsDouble() => double.Parse(InputTextBox.Text.Replace(StringTable.TableString78(), StringTable.TableString79()), NumberStyles.Any, CultureInfo.InvariantCulture);
        /// <summary>
        /// These wrappers need a view model to be set; otherwise GetViewModel returns null and the
        /// access throws NullReferenceException. The three flag setters also trigger the Update
        /// methods through the PropertyChanged handler.
        /// </summary>
        public bool? GetIsEditable() => GetViewModel().IsEditable;
        public void SetIsEditable(bool? value) => GetViewModel().IsEditable = value;
        public bool GetIsMultiLine() => GetViewModel().IsMultiLine;
        public void SetIsMultiLine(bool value) => GetViewModel().IsMultiLine = value;
        public bool GetIsReadonly() => GetViewModel().IsReadonly;
        public void SetIsReadonly(bool value) => GetViewModel().IsReadonly = value;
        public Visibility GetCharLabelVisibility() => GetViewModel().CharLabelVisibility;
        public void SetCharLabelVisibility(Visibility value) => GetViewModel().CharLabelVisibility = value;
        public double GetLabelColumnWidth() => GetViewModel().LabelColumnWidth;
        public void SetLabelColumnWidth(double value) => GetViewModel().LabelColumnWidth = value;
        public double GetTextBoxColumnWidth() => GetViewModel().TextBoxColumnWidth;
        public void SetTextBoxColumnWidth(double value) => GetViewModel().TextBoxColumnWidth = value;
        public string GetCharLabelText() => GetViewModel().CharLabelText;
        public void SetCharLabelText(string value) => GetViewModel().CharLabelText = value;
        public string GetCaptionText() => GetViewModel().CaptionText;
        public void SetCaptionText(string value) => GetViewModel().CaptionText = value;
        public string GetCaptionTextFormat() => GetViewModel().CaptionTextFormat;
        public void SetCaptionTextFormat(string value) => GetViewModel().CaptionTextFormat = value;
        public string GetInputText() => GetViewModel().InputText;
        public void SetInputText(string value) => GetViewModel().InputText = value;
        /// <summary>The window's name of SetInputText.</summary>
        public void SetValueText(string value) => SetInputText(value);
    }
}
