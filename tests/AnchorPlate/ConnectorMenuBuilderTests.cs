using System.Linq;
using AnchorPlate;
using TFlex.Command;
using Xunit;

namespace SteelPlugin.Tests.AnchorPlate
{
    /// <summary>
    /// The anchor-plate command's automenu: the buttons it offers and their styles by the command's mode and step.
    /// </summary>
    public class ConnectorMenuBuilderTests
    {
        /// <summary>
        /// Single throws unless exactly one custom button has the key, so each lookup also checks
        /// that the key is neither missing nor repeated.
        /// </summary>
        private static Button.Style StyleOf(Automenu menu, KeyCode key)
            => menu.Buttons.OfType<CustomButton>().Single(b => b.Key == key).ButtonStyle;

        /// <summary>
        /// Single also requires exactly one Apply button among the default buttons.
        /// </summary>
        private static Button.Style ApplyOf(Automenu menu)
            => menu.Buttons.OfType<DefaultButton>().Single(b => b.ButtonKind == DefaultButton.Kind.Apply).ButtonStyle;

        [Fact]
        public void TheStepsButtonIdles_AndBelowTurnsTheStepButtonsOff()
        {
            var builder = new ConnectorMenuBuilder();
            builder.SetIsConnectorSelected(true);
            builder.SetIsConnectorEnabled(true);

            // With a connector selected and enabled, the standalone menu has 14 buttons.
            Automenu first = builder.BuildAutomenu(CommandMode.Standalone);
            Assert.Equal(14, first.Buttons.Length);
            Assert.Equal(Button.Style.Idle, StyleOf(first, KeyCode.P));
            Assert.Equal(Button.Style.Off, StyleOf(first, KeyCode.B));

            // Each ApplyKind moves the idle style: at Sixth, D idles and P is off. At Below, D and
            // F are both off.
            builder.ApplyKind(Level.Sixth);
            Automenu sixth = builder.BuildAutomenu(CommandMode.Standalone);
            Assert.Equal(Button.Style.Idle, StyleOf(sixth, KeyCode.D));
            Assert.Equal(Button.Style.Off, StyleOf(sixth, KeyCode.P));

            builder.ApplyKind(Level.Below);
            Automenu below = builder.BuildAutomenu(CommandMode.Standalone);
            Assert.Equal(Button.Style.Off, StyleOf(below, KeyCode.D));
            Assert.Equal(Button.Style.Off, StyleOf(below, KeyCode.F));
        }

        [Fact]
        public void NestedModesShowOnlyApplyAndClose_WithApplyOff()
        {
            var builder = new ConnectorMenuBuilder();
            Assert.Equal(Button.Style.On, ApplyOf(builder.BuildAutomenu(CommandMode.Standalone)));

            builder.SetIsCompact(true);
            // A nested edit offers only two buttons, and Apply is among them, switched off.
            Automenu nested = builder.BuildAutomenu(CommandMode.NestedEdit);
            Assert.Equal(2, nested.Buttons.Length);
            Assert.Equal(Button.Style.Off, ApplyOf(nested));
            Assert.Equal(Button.Style.Off, ApplyOf(builder.BuildAutomenu(CommandMode.Nested)));

            // The standalone command turns Apply off once existing plates are loaded (settings enabled).
            builder.SetIsSettingsEnabled(true);
            Assert.Equal(Button.Style.Off, ApplyOf(builder.BuildAutomenu(CommandMode.Standalone)));
        }
    }
}
