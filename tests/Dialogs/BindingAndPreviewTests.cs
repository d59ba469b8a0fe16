using System.IO;
using App.Commands;
using App.Controls;
using TFlex.Model;
using TFlex.Model.Model3D;
using WELBETOR.RalreRio.CAD.Ui.Controls.DocumentPreview;
using Xunit;
using Application = TFlex.Application;

namespace SteelPlugin.Tests.Dialogs
{
    public class BindingAndPreviewTests
    {
        private static string TempFile(byte[] content)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".grb");
            File.WriteAllBytes(path, content);
            return path;
        }

        [Fact]
        public void NumericInputBoundToFragmentVariableShowsAndWritesIt()
        {
            string sourcePath = TempFile(new byte[0]);
            Document source = Application.OpenDocument(sourcePath, new OpenDocumentOptions());
            new Variable(source, "width", "100");
            var fragment = new Fragment3D(sourcePath, Application.NewDocument());

            Binding binding = BindingFactory.Create(fragment, "width", true);
            var input = new NumericInputWrapper(binding.GetParameter(), Application.Units.CommonUnits.Milimeter, null);
            Assert.Equal(100, input.GetValue());

            input.SetValue(250);
            var edited = new Parameter();
            edited.ReadFromControl(input.GetNumericControl());
            binding.SetParameter(edited);

            Assert.Equal(250, fragment.GetRealVariable("width"));
        }

        [Fact]
        public void UnknownFragmentVariableGetsUnboundBinding()
        {
            var fragment = new Fragment3D("missing.grb", Application.NewDocument());
            Assert.IsType<UnboundBinding>(BindingFactory.Create(fragment, "width", true));
            Assert.Equal(0, fragment.GetRealVariable("width"));
        }

        [Fact]
        public void DocumentOpenerOpensReadOnlyTemporaryCopy()
        {
            byte[] content = { 1, 2, 3 };
            string original = TempFile(content);

            Document document = new DocumentOpener().OpenDocument(original, false);

            Assert.True(document.ReadOnly);
            Assert.NotEqual(Path.GetFullPath(original), document.FileName);
            Assert.Equal(content, File.ReadAllBytes(document.FileName));
            Assert.Equal(content, File.ReadAllBytes(original));
        }

        [Fact]
        public void ClosingPreviewDeletesCopyAndKeepsOriginal()
        {
            string original = TempFile(new byte[] { 7 });
            var preview = new DocumentPreviewViewModel();
            preview.OpenDocument(original, "page");
            Document document = preview.Document;
            string copy = document.FileName;

            preview.CloseDocument();

            Assert.True(document.IsDisposed);
            Assert.Null(preview.Document);
            Assert.False(File.Exists(copy));
            Assert.True(File.Exists(original));
        }
    }
}
