using System.Linq;
using App.Fragments;
using App.Naming;
using TFlex;
using TFlex.Command;
using Xunit;

namespace SteelPlugin.Tests.RailingManipulator
{
    // The automenu the two railing commands show at their first step (AutomenuProvider, as each command makes it from its
    // builder): nothing picked yet, so neither confirm (V) nor rebuild (R) can be pressed, whatever changes are flagged;
    // the pick itself (P) is the active button; Esc always closes the menu.
    [Collection("AppPaths")]
    public class RailingAutomenuTests
    {
        [Fact]
        public void FirstStepCannotBeConfirmedBeforeAnythingIsPicked()
        {
            var document = Application.NewDocument();
            var edit = new AutomenuProvider(new ConnectorFragmentBuilder(document), new ManipulatorMode()).CreateAutomenu(CommandState2.SelectPath, true).Buttons;
            var manipulate = new AutomenuProvider(new global::ParameterDialogs.FragmentBuilder(document), new ManipulatorMode()).Build(CommandState2.SelectObjects, true).Buttons;
            foreach (var buttons in new[] { edit, manipulate })
            {
                Assert.Equal(DefaultButton.Kind.Check, ((DefaultButton)buttons.First()).ButtonKind);
                Assert.Equal(Button.Style.Disabled, buttons.First().ButtonStyle);
                Assert.Equal(Button.Style.Disabled, buttons.OfType<CustomButton>().Single(b => b.Key == KeyCode.R).ButtonStyle);
                Assert.Equal(Button.Style.ActionCheck, buttons.OfType<CustomButton>().Single(b => b.Key == KeyCode.P).ButtonStyle);
                Assert.Equal(DefaultButton.Kind.Cancel, ((DefaultButton)buttons.Last()).ButtonKind);
            }
            Assert.Contains(edit.OfType<CustomButton>(), b => b.Key == KeyCode.N);
            Assert.Contains(manipulate.OfType<CustomButton>(), b => b.Key == KeyCode.Z);
        }
    }
}
