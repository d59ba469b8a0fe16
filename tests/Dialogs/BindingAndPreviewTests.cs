/*
 * Checks how dialog controls and the document preview read and write variables in host documents.
 * Each test writes a .grb file to the temp folder and opens or references it through the host
 * Application. Some tests bind a fragment's variable to a numeric input, or take a variable's
 * value from a connector; others check that an unknown variable gets an unbound binding. The rest
 * check that DocumentOpener and DocumentPreviewViewModel work on a copy of the file, and that
 * closing the preview removes that copy. The tests share no state, so they can run in any order.
 */
using System.IO;
using App.Commands;
using App.Controls;
using App.Model.Processing;
using TFlex.Model;
using TFlex.Model.Model3D;
using WELBETOR.RalreRio.CAD.Ui.Controls.DocumentPreview;
using Xunit;
using Application = TFlex.Application;

namespace SteelPlugin.Tests.Dialogs
{
    public class BindingAndPreviewTests
    {
        /// <summary>
        /// Nothing here deletes the file, so each call leaves one file in the temp folder for the
        /// rest of the run.
        /// </summary>
        private static string TempFile(byte[] content)
        {
            // GetRandomFileName gives a new name on each call, so two tests are unlikely to write
            // to the same source file.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".grb");
            File.WriteAllBytes(path, content);
            return path;
        }

        [Fact]
        public void NumericInputBoundToFragmentVariableShowsAndWritesIt()
        {
            string sourcePath = TempFile(new byte[0]);
            // The variable has to exist in the source document before the fragment is made from
            // the same path, so that the fragment can find "width".
            Document source = Application.OpenDocument(sourcePath, new OpenDocumentOptions());
            new Variable(source, "width", "100");
            var fragment = new Fragment3D(sourcePath, Application.NewDocument());

            Binding binding = BindingFactory.Create(fragment, "width", true);
            var input = new NumericInputWrapper(binding.GetParameter(), Application.Units.CommonUnits.Milimeter, null);
            // The input shows the source's 100 through the binding's parameter, with millimetres
            // as the display unit.
            Assert.Equal(100, input.GetValue());

            // Setting the input alone is not what reaches the fragment: the value is read from the
            // control into a new Parameter, and that Parameter is handed to the binding.
            input.SetValue(250);
            var edited = new Parameter();
            edited.ReadFromControl(input.GetNumericControl());
            binding.SetParameter(edited);

            Assert.Equal(250, fragment.GetRealVariable("width"));
        }

        [Fact]
        public void ValueFromConnectorIsReadAndWrittenOnTheConnector()
        {
            string sourcePath = TempFile(new byte[0]);
            new Variable(Application.OpenDocument(sourcePath, new OpenDocumentOptions()), "width", "100");
            Document assembly = Application.NewDocument();
            var connector = new PointsLCS(assembly);
            // The connector carries its own "width" of 40, which differs from the source's 100, so
            // the assertions can tell which value the fragment reads.
            connector.ChangeConnectorParameters().SetRealValue("width", 40.0);
            var fragment = new Fragment3D(sourcePath, assembly);
            // Once the fragment is fixed to the connector, its "width" reads 40 from the connector
            // instead of 100 from the source.
            fragment.FixByFragmentLCSToConnector("origin", connector);

            Assert.Equal(40, fragment.GetRealVariable("width"));
            // Writing the variable goes to the connector, not to the source: the connector then
            // reads 55, and the fragment's own value read with false still gives the source's 100.
            fragment.SetRealVariable("width", 55);

            Assert.Equal(55, connector.ConnectorParameters.GetRealValue(connector.ConnectorParameters.Find("width")));
            Assert.Equal(100, fragment.GetVariableValue("width", false).RealValue.Value);
        }

        [Fact]
        public void ReadingTheVariableKeepsTheConnectorValueAndAttachingOneDetachesIt()
        {
            string sourcePath = TempFile(new byte[0]);
            new Variable(Application.OpenDocument(sourcePath, new OpenDocumentOptions()), "width", "100");
            Document assembly = Application.NewDocument();
            var fragment = new Fragment3D(sourcePath, assembly);
            // Marking "width" as coming from a connector leaves the binding created next with no
            // variable, which is why GetVariable returns null.
            fragment.MarkFromConnector(new[] { "width" });
            FragmentVariableValue value = fragment.GetVariableValue("width", false);
            Binding binding = BindingFactory.Create(fragment, "width", true);

            Assert.Null(binding.GetVariable());
            Assert.True(value.IsValueFromConnector);

            // Attaching a variable clears the flag on the value object that was read earlier, so
            // that object reflects later changes and is not a copy.
            binding.SetVariable(new Variable(assembly, "w", "70"));
            Assert.False(value.IsValueFromConnector);
        }

        [Fact]
        public void UnknownFragmentVariableGetsUnboundBinding()
        {
            // No file is written for this path, so the fragment has no "width": the factory falls
            // back to UnboundBinding, and reading the variable gives 0.
            var fragment = new Fragment3D("missing.grb", Application.NewDocument());
            Assert.IsType<UnboundBinding>(BindingFactory.Create(fragment, "width", true));
            Assert.Equal(0, fragment.GetRealVariable("width"));
        }

        [Fact]
        public void DocumentOpenerOpensReadOnlyTemporaryCopy()
        {
            // A non-empty content lets the test show that the bytes are copied as they are.
            byte[] content = { 1, 2, 3 };
            string original = TempFile(content);

            Document document = new DocumentOpener().OpenDocument(original, false);

            // The opened document is read-only and has a different file name than the original.
            // Its file holds the same three bytes, and the original is left unchanged.
            Assert.True(document.ReadOnly);
            Assert.NotEqual(Path.GetFullPath(original), document.FileName);
            Assert.Equal(content, File.ReadAllBytes(document.FileName));
            Assert.Equal(content, File.ReadAllBytes(original));
        }

        [Fact]
        public void PreviewVariablesAreSetOrCreatedInItsDocument()
        {
            var preview = new DocumentPreviewViewModel();
            preview.OpenDocument(TempFile(new byte[] { 7 }), "page");
            // "length" exists beforehand, so ApplyVariables has to update it. "mark" does not
            // exist, so it is created, as a text variable because its value is a string.
            preview.Document.CreateRealVariable("length", 1);

            preview.ApplyVariables(new[] { new VariableEntry("length", 250.0), new VariableEntry("mark", "B-1") });

            Assert.Equal(250, preview.Document.FindVariable("length").RealValue);
            Assert.Equal("B-1", preview.Document.FindVariable("mark").TextValue);
            // The document is not left in a change state after the variables are applied.
            Assert.False(preview.Document.IsChanging());
            // Closing removes the temporary copy that OpenDocument made.
            preview.CloseDocument();
        }

        [Fact]
        public void ClosingPreviewDeletesCopyAndKeepsOriginal()
        {
            string original = TempFile(new byte[] { 7 });
            var preview = new DocumentPreviewViewModel();
            preview.OpenDocument(original, "page");
            Document document = preview.Document;
            // The copy's name is read before closing, because closing sets Document to null.
            string copy = document.FileName;

            preview.CloseDocument();

            // Closing disposes the document, clears the property and deletes the copy, but does
            // not delete the file the preview was opened from.
            Assert.True(document.IsDisposed);
            Assert.Null(preview.Document);
            Assert.False(File.Exists(copy));
            Assert.True(File.Exists(original));
        }
    }
}
