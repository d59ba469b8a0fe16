/*
 * Drives VariableSelectionForm as a user would, through Pick, then checks what the result's
 * CreateVariable does to the document. A new name adds a numeric variable, an empty name throws
 * and leaves no change block or undo step, and an existing name returns that variable.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Dialogs;
using TFlex.Model;
using Xunit;

namespace SteelPlugin.Tests.App056
{
    // The variable picker that the parameter editor opens to bind a parameter to a variable.
    public class VariableSelectionFormTests
    {
        private static VariableSelectionForm.IVariableSource Pick(Document document, string name, string value)
        {
            using (var form = new VariableSelectionForm(document))
            {
                form.Show();
                form.Controls.OfType<ComboBox>().Single().Text = name;
                form.Controls.OfType<TextBox>().Single().Text = value;
                // Of the form's buttons, the one furthest left is clicked. Result is read inside
                // the using block, before the form is disposed.
                form.Controls.OfType<Button>().OrderBy(b => b.Left).First().PerformClick();
                return form.Result;
            }
        }

        [Fact]
        public void NewNameCreatesNumericVariableInItsOwnChangeBlock()
        {
            var document = new Document();
            new Variable(document, "L", 100.0);

            var created = Pick(document, "H", "250").CreateVariable(document);

            Assert.Equal("H", created.Name);
            Assert.Equal(250.0, created.RealValue);
            Assert.Contains(created, document.GetVariables());
            // Shows no change block is left open once the variable is created.
            Assert.False(document.IsChanging());
        }

        [Fact]
        public void EmptyNameTheHostRefusesLeavesNoChangeBlockOpen()
        {
            var document = new Document();

            var source = Pick(document, "", "250");

            Assert.Throws<ArgumentException>(() => source.CreateVariable(document));
            Assert.False(document.IsChanging());
            // The refused creation leaves no undo step in the document's history either.
            Assert.Empty(document.UndoSteps);
        }

        [Fact]
        public void ExistingNameGivesThatVariableAndMakesNoNewOne()
        {
            var document = new Document();
            var existing = new Variable(document, "L", 100.0);

            // The value is left empty, and the name alone picks the existing L.
            var picked = Pick(document, "L", "").CreateVariable(document);

            Assert.Same(existing, picked);
            Assert.Single(document.GetVariables());
        }
    }
}
