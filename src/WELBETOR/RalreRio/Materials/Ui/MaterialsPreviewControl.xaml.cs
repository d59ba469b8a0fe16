/*
 * Preview control whose view model opens a fixed document from the config directory with a
 * background image, then shows a chosen material by passing its path as a document variable.
 */
using System.IO;
using System.Windows;
using WELBETOR.RalreRio.CAD.Ui.Controls.DocumentPreview;
using TFlex.Drawing;

namespace WELBETOR.RalreRio.Materials.Ui
{
    public partial class MaterialsPreviewControl
    {
        public MaterialsPreviewControl()
        {
            InitializeComponent();

            // Initialize must run before ShowMaterial, because _viewModel stays null until it
            // does.
            viewModel.Initialize(documentPreview.GetViewModel());
        }
    }

    public class MaterialsPreviewViewModel : DependencyObject
    {
        private DocumentPreviewViewModel _viewModel;

        public void ShowMaterial(string path)
        {
            // The material path goes in as the value of a variable named after the opened document
            // file.
            var str = new App.Commands.VariableEntry("tmp.m3d", path);
            _viewModel.ApplyVariables(new[] { str });
        }

        internal void Initialize(DocumentPreviewViewModel viewModel)
        {
            var tmpFilePath = Path.Combine(ResourcePaths.ConfigDir, "tmp.m3d");
            var tmpFilePath2 = Path.Combine(ResourcePaths.ConfigDir, @"img\BackgroundImage.jpg");

            _viewModel = viewModel;
            _viewModel.Background = tmpFilePath2;
            _viewModel.OpenDocument(tmpFilePath, string.Empty, true, new Rectangle(-90, -40, 120, 120));
        }
    }
}
