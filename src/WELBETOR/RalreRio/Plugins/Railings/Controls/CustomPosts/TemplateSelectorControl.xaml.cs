/*
 * Lets the user pick a template file for a PathContext held in DataContext. The control subscribes
 * to the context's FilePathChanged and republishes it through TemplateChanged, moving the
 * subscription whenever DataContext changes. The browse handler opens a file dialog at the
 * context's stored path and writes the chosen file into FilePath.
 */
using System;
using System.Windows.Controls;
using System.Windows.Forms;
using App.Naming;
using App.Text.Railings;
using ParameterDialogs;
using ResourceStrings = ParameterDialogs.Railings.ResourceStrings;

namespace WELBETOR.RalreRio.Plugins.Railings.Controls.CustomPosts
{
    public partial class TemplateSelectorControl : System.Windows.Controls.UserControl
    {
        public EventHandler<string> TemplateChanged;
        #region Свойства
        /// <summary>
        /// These accessors use GetTemplate without a null check, so they throw
        /// NullReferenceException when DataContext is not a PathContext.
        /// </summary>
        public string GetTemplateName() => GetTemplate().GetStoredPath();
        public string GetFilePath() => GetTemplate().FilePath;
        public PathContext GetTemplate() => DataContext as PathContext;
        #endregion
        public TemplateSelectorControl()
        {
            InitializeComponent();
            PathTextBlock.Text = ResourceStrings.TextSenary;
            BrowseButton.Content = ResourceStrings.TextPrimary;
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // Unsubscribing the old context stops it from raising TemplateChanged after it is
            // replaced, and keeps one subscription per context.
            var oldVm = e.OldValue as PathContext;
            if (oldVm != null) {
                oldVm.FilePathChanged -= InvokeChangedName;
            }
            var newVm = GetTemplate();
            if (newVm != null) {
                newVm.FilePathChanged += InvokeChangedName;
            }
        }

        private void InvokeChangedName(object sender, string e)
        {
            // Forwards the sender and the string unchanged, and does nothing when no handler is
            // attached.
            TemplateChanged?.Invoke(sender, e);
        }

        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (GetTemplate() != null) {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.InitialDirectory = GetTemplate().GetStoredPath();
                dialog.Filter =
                    global::Localization.Resources2.DDwg +
                    StringTable.GetString876() +
                    global::Localization.Resources2.DAny +
                    StringTable.GetString877();
                dialog.Title = global::Localization.Resources2.SelectDefaultIconFile;
                dialog.RestoreDirectory = false;
                DialogResult result = dialog.ShowDialog();
                // Only Cancel and Abort count as no choice. Any other result assigns the dialog's
                // file name.
                if (result == DialogResult.Cancel || result == DialogResult.Abort)
                    return;
                var filePath = dialog.FileName;
                GetTemplate().FilePath = filePath;
            }
        }
    }
}
