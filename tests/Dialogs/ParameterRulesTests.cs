using App.Controls;
using TFlex.Dialogs;
using TFlex.Model;
using Xunit;
using Application = TFlex.Application;

namespace SteelPlugin.Tests.Dialogs
{
    public class ParameterRulesTests
    {
        [Fact]
        public void BindParameterShowsLinkedVariableElseValueElseZero()
        {
            // Binding has three cases. A linked variable is kept as such. A plain value clears any
            // earlier variable link. Null shows 0.
            var input = new NumericInputControl();
            var variable = new Variable(Application.NewDocument(), "h", "30");

            input.BindParameter(new Parameter(variable));
            Assert.Same(variable, input.Variable);

            input.BindParameter(new Parameter(12.5));
            Assert.Null(input.Variable);
            Assert.Equal(12.5, input.Value);

            input.BindParameter(null);
            Assert.Equal(0, input.Value);
        }

        [Fact]
        public void CopyFromSharesVariableAndIgnoresNull()
        {
            var variable = new Variable(Application.NewDocument(), "w", "7");
            var receiver = new Parameter(1.0);

            // CopyFrom shares the variable instance rather than its value, so later reads follow
            // that variable.
            receiver.CopyFrom(new Parameter(variable));
            Assert.Same(variable, receiver.Variable);

            // CopyFrom(null) changes nothing. The shared variable and its 7 remain.
            receiver.CopyFrom(null);
            Assert.Same(variable, receiver.Variable);
            Assert.Equal(7, receiver.GetDoubleValue());
        }
    }
}
